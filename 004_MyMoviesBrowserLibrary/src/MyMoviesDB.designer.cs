namespace MyMoviesBrowserLibrary {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MovieTrailers")]
	public class MovieTrailer : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MovieTrailerId;
		
		private System.Nullable<int> _MovieInfoId;
		
		private string _Title;
		
		private string _SortTitle;
		
		private string _Runtime;
		
		private System.Nullable<int> _RatingId;
		
		private System.Nullable<int> _StudioId;
		
		private System.Nullable<System.DateTime> _PostDate;
		
		private System.Nullable<System.DateTime> _ReleaseDate;
		
		private System.Nullable<int> _DirectorPersonId;
		
		private string _Description;
		
		private string _PosterLocation;
		
		private string _MovieFolder;
		
		private System.Nullable<System.DateTime> _DateUpdated;
		
		private bool _Watched;
		
		private System.Data.Linq.Binary _ModifiedTime;
		
		private EntitySet<MovieTrailer_Genre> _MovieTrailer_Genres;
		
		private EntitySet<MovieTrailer_Person> _MovieTrailer_Persons;
		
		private EntityRef<Person> _Director;

        private EntityRef<Rating> _Rating;

        private EntityRef<Studio> _Studio;

        public MovieTrailer()
		{
			this._MovieTrailer_Genres = new EntitySet<MovieTrailer_Genre>(new Action<MovieTrailer_Genre>(this.attach_MovieTrailer_Genres), new Action<MovieTrailer_Genre>(this.detach_MovieTrailer_Genres));
			this._MovieTrailer_Persons = new EntitySet<MovieTrailer_Person>(new Action<MovieTrailer_Person>(this.attach_MovieTrailer_Persons), new Action<MovieTrailer_Person>(this.detach_MovieTrailer_Persons));
			this._Director = default(EntityRef<Person>);
			this._Rating = default(EntityRef<Rating>);
			this._Studio = default(EntityRef<Studio>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovieTrailerId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MovieTrailerId
		{
			get
			{
				return this._MovieTrailerId;
			}
			set
			{
				if ((this._MovieTrailerId != value))
				{
					this.SendPropertyChanging();
					this._MovieTrailerId = value;
					this.SendPropertyChanged("MovieTrailerId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovieInfoId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> MovieInfoId
		{
			get
			{
				return this._MovieInfoId;
			}
			set
			{
				if ((this._MovieInfoId != value))
				{
					this.SendPropertyChanging();
					this._MovieInfoId = value;
					this.SendPropertyChanged("MovieInfoId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortTitle", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string SortTitle
		{
			get
			{
				return this._SortTitle;
			}
			set
			{
				if ((this._SortTitle != value))
				{
					this.SendPropertyChanging();
					this._SortTitle = value;
					this.SendPropertyChanged("SortTitle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Runtime", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Runtime
		{
			get
			{
				return this._Runtime;
			}
			set
			{
				if ((this._Runtime != value))
				{
					this.SendPropertyChanging();
					this._Runtime = value;
					this.SendPropertyChanged("Runtime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RatingId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> RatingId
		{
			get
			{
				return this._RatingId;
			}
			set
			{
				if ((this._RatingId != value))
				{
					if (this._Rating.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RatingId = value;
					this.SendPropertyChanged("RatingId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StudioId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> StudioId
		{
			get
			{
				return this._StudioId;
			}
			set
			{
				if ((this._StudioId != value))
				{
					if (this._Studio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._StudioId = value;
					this.SendPropertyChanged("StudioId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PostDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> PostDate
		{
			get
			{
				return this._PostDate;
			}
			set
			{
				if ((this._PostDate != value))
				{
					this.SendPropertyChanging();
					this._PostDate = value;
					this.SendPropertyChanged("PostDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReleaseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> ReleaseDate
		{
			get
			{
				return this._ReleaseDate;
			}
			set
			{
				if ((this._ReleaseDate != value))
				{
					this.SendPropertyChanging();
					this._ReleaseDate = value;
					this.SendPropertyChanged("ReleaseDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DirectorPersonId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> DirectorPersonId
		{
			get
			{
				return this._DirectorPersonId;
			}
			set
			{
				if ((this._DirectorPersonId != value))
				{
					if (this._Director.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._DirectorPersonId = value;
					this.SendPropertyChanged("DirectorPersonId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PosterLocation", DbType="NVarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string PosterLocation
		{
			get
			{
				return this._PosterLocation;
			}
			set
			{
				if ((this._PosterLocation != value))
				{
					this.SendPropertyChanging();
					this._PosterLocation = value;
					this.SendPropertyChanged("PosterLocation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovieFolder", DbType="NVarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string MovieFolder
		{
			get
			{
				return this._MovieFolder;
			}
			set
			{
				if ((this._MovieFolder != value))
				{
					this.SendPropertyChanging();
					this._MovieFolder = value;
					this.SendPropertyChanged("MovieFolder");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateUpdated", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> DateUpdated
		{
			get
			{
				return this._DateUpdated;
			}
			set
			{
				if ((this._DateUpdated != value))
				{
					this.SendPropertyChanging();
					this._DateUpdated = value;
					this.SendPropertyChanged("DateUpdated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Watched", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Watched
		{
			get
			{
				return this._Watched;
			}
			set
			{
				if ((this._Watched != value))
				{
					this.SendPropertyChanging();
					this._Watched = value;
					this.SendPropertyChanged("Watched");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedTime", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary ModifiedTime
		{
			get
			{
				return this._ModifiedTime;
			}
			set
			{
				if ((this._ModifiedTime != value))
				{
					this.SendPropertyChanging();
					this._ModifiedTime = value;
					this.SendPropertyChanged("ModifiedTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MovieTrailer_MovieTrailer_Genre", Storage="_MovieTrailer_Genres", ThisKey="MovieTrailerId", OtherKey="MovieTrailerId")]
		public EntitySet<MovieTrailer_Genre> MovieTrailer_Genres
		{
			get
			{
				return this._MovieTrailer_Genres;
			}
			set
			{
				this._MovieTrailer_Genres.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MovieTrailer_MovieTrailer_Person", Storage="_MovieTrailer_Persons", ThisKey="MovieTrailerId", OtherKey="MovieTrailerId")]
		public EntitySet<MovieTrailer_Person> MovieTrailer_Persons
		{
			get
			{
				return this._MovieTrailer_Persons;
			}
			set
			{
				this._MovieTrailer_Persons.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_MovieTrailer", Storage="_Director", ThisKey="DirectorPersonId", OtherKey="PersonId", IsForeignKey=true)]
		public Person Director
		{
			get
			{
				return this._Director.Entity;
			}
			set
			{
				Person previousValue = this._Director.Entity;
				if (((previousValue != value) 
							|| (this._Director.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Director.Entity = null;
						previousValue.MovieTrailers.Remove(this);
					}
					this._Director.Entity = value;
					if ((value != null))
					{
						value.MovieTrailers.Add(this);
						this._DirectorPersonId = value.PersonId;
					}
					else
					{
						this._DirectorPersonId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Director");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Rating_MovieTrailer", Storage="_Rating", ThisKey="RatingId", OtherKey="RatingId", IsForeignKey=true)]
		public Rating Rating
		{
			get
			{
				return this._Rating.Entity;
			}
			set
			{
				Rating previousValue = this._Rating.Entity;
				if (((previousValue != value) 
							|| (this._Rating.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Rating.Entity = null;
						previousValue.MovieTrailers.Remove(this);
					}
					this._Rating.Entity = value;
					if ((value != null))
					{
						value.MovieTrailers.Add(this);
						this._RatingId = value.RatingId;
					}
					else
					{
						this._RatingId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Rating");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Studio_MovieTrailer", Storage="_Studio", ThisKey="StudioId", OtherKey="StudioId", IsForeignKey=true)]
		public Studio Studio
		{
			get
			{
				return this._Studio.Entity;
			}
			set
			{
				Studio previousValue = this._Studio.Entity;
				if (((previousValue != value) 
							|| (this._Studio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Studio.Entity = null;
						previousValue.MovieTrailers.Remove(this);
					}
					this._Studio.Entity = value;
					if ((value != null))
					{
						value.MovieTrailers.Add(this);
						this._StudioId = value.StudioId;
					}
					else
					{
						this._StudioId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Studio");
				}
			}
		}

		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
		
		private void attach_MovieTrailer_Genres(MovieTrailer_Genre entity)
		{
			this.SendPropertyChanging();
			entity.MovieTrailer = this;
		}
		
		private void detach_MovieTrailer_Genres(MovieTrailer_Genre entity)
		{
			this.SendPropertyChanging();
			entity.MovieTrailer = null;
		}
		
		private void attach_MovieTrailer_Persons(MovieTrailer_Person entity)
		{
			this.SendPropertyChanging();
			entity.MovieTrailer = this;
		}
		
		private void detach_MovieTrailer_Persons(MovieTrailer_Person entity)
		{
			this.SendPropertyChanging();
			entity.MovieTrailer = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Banner_Color")]
	public class Banner_Color : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _BannerColorId;
		
		private int _BannerId;
		
		private int _ColorId;
		
		private System.Data.Linq.Binary _ModifiedTime;
		
		private EntityRef<Banner> _Banner;
		
		private EntityRef<Color> _Color;

        public Banner_Color()
		{
			this._Banner = default(EntityRef<Banner>);
			this._Color = default(EntityRef<Color>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BannerColorId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int BannerColorId
		{
			get
			{
				return this._BannerColorId;
			}
			set
			{
				if ((this._BannerColorId != value))
				{
					this.SendPropertyChanging();
					this._BannerColorId = value;
					this.SendPropertyChanged("BannerColorId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BannerId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int BannerId
		{
			get
			{
				return this._BannerId;
			}
			set
			{
				if ((this._BannerId != value))
				{
					if (this._Banner.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._BannerId = value;
					this.SendPropertyChanged("BannerId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ColorId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int ColorId
		{
			get
			{
				return this._ColorId;
			}
			set
			{
				if ((this._ColorId != value))
				{
					if (this._Color.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ColorId = value;
					this.SendPropertyChanged("ColorId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedTime", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary ModifiedTime
		{
			get
			{
				return this._ModifiedTime;
			}
			set
			{
				if ((this._ModifiedTime != value))
				{
					this.SendPropertyChanging();
					this._ModifiedTime = value;
					this.SendPropertyChanged("ModifiedTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Banner_Banner_Color", Storage="_Banner", ThisKey="BannerId", OtherKey="BannerId", IsForeignKey=true)]
		public Banner Banner
		{
			get
			{
				return this._Banner.Entity;
			}
			set
			{
				Banner previousValue = this._Banner.Entity;
				if (((previousValue != value) 
							|| (this._Banner.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Banner.Entity = null;
						previousValue.Banner_Colors.Remove(this);
					}
					this._Banner.Entity = value;
					if ((value != null))
					{
						value.Banner_Colors.Add(this);
						this._BannerId = value.BannerId;
					}
					else
					{
						this._BannerId = default(int);
					}
					this.SendPropertyChanged("Banner");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Color_Banner_Color", Storage="_Color", ThisKey="ColorId", OtherKey="ColorId", IsForeignKey=true)]
		public Color Color
		{
			get
			{
				return this._Color.Entity;
			}
			set
			{
				Color previousValue = this._Color.Entity;
				if (((previousValue != value) 
							|| (this._Color.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Color.Entity = null;
						previousValue.Banner_Colors.Remove(this);
					}
					this._Color.Entity = value;
					if ((value != null))
					{
						value.Banner_Colors.Add(this);
						this._ColorId = value.ColorId;
					}
					else
					{
						this._ColorId = default(int);
					}
					this.SendPropertyChanged("Color");
				}
			}
		}

        #region INotifyPropertyChanging Members

        public event PropertyChangingEventHandler PropertyChanging;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
