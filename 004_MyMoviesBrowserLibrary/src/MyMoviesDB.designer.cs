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

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="MyMoviesBrowser")]
	public partial class MyMoviesBrowserDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public MyMoviesBrowserDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<MovieTrailer> MovieTrailers
		{
			get
			{
				return this.GetTable<MovieTrailer>();
			}
		}
		
		public System.Data.Linq.Table<MovieTrailer_Genre> MovieTrailer_Genres
		{
			get
			{
				return this.GetTable<MovieTrailer_Genre>();
			}
		}
		
		public System.Data.Linq.Table<MovieTrailer_Person> MovieTrailer_Persons
		{
			get
			{
				return this.GetTable<MovieTrailer_Person>();
			}
		}
		
		public System.Data.Linq.Table<MediaPlayback> MediaPlaybacks
		{
			get
			{
				return this.GetTable<MediaPlayback>();
			}
		}
		
		public System.Data.Linq.Table<Rating> Ratings
		{
			get
			{
				return this.GetTable<Rating>();
			}
		}
		
		public System.Data.Linq.Table<Studio> Studios
		{
			get
			{
				return this.GetTable<Studio>();
			}
		}
		
		public System.Data.Linq.Table<Person> Persons
		{
			get
			{
				return this.GetTable<Person>();
			}
		}
		
		public System.Data.Linq.Table<Genre> Genres
		{
			get
			{
				return this.GetTable<Genre>();
			}
		}
		
		public System.Data.Linq.Table<Series> Series
		{
			get
			{
				return this.GetTable<Series>();
			}
		}
		
		public System.Data.Linq.Table<Series_Genre> Series_Genres
		{
			get
			{
				return this.GetTable<Series_Genre>();
			}
		}
		
		public System.Data.Linq.Table<Series_Person> Series_Persons
		{
			get
			{
				return this.GetTable<Series_Person>();
			}
		}
		
		public System.Data.Linq.Table<Season> Seasons
		{
			get
			{
				return this.GetTable<Season>();
			}
		}
		
		public System.Data.Linq.Table<Episode> Episodes
		{
			get
			{
				return this.GetTable<Episode>();
			}
		}
		
		public System.Data.Linq.Table<Banner> Banners
		{
			get
			{
				return this.GetTable<Banner>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Persons")]
	public class Person : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PersonId;
		
		private string _PersonName;
		
		private EntitySet<MovieTrailer> _MovieTrailers;
		
		private EntitySet<MovieTrailer_Person> _MovieTrailer_Persons;
		
		private EntitySet<Series_Person> _Series_Persons;
		
		public Person()
		{
			this._MovieTrailers = new EntitySet<MovieTrailer>(new Action<MovieTrailer>(this.attach_MovieTrailers), new Action<MovieTrailer>(this.detach_MovieTrailers));
			this._MovieTrailer_Persons = new EntitySet<MovieTrailer_Person>(new Action<MovieTrailer_Person>(this.attach_MovieTrailer_Persons), new Action<MovieTrailer_Person>(this.detach_MovieTrailer_Persons));
			this._Series_Persons = new EntitySet<Series_Person>(new Action<Series_Person>(this.attach_Series_Persons), new Action<Series_Person>(this.detach_Series_Persons));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				if ((this._PersonId != value))
				{
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonName", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string PersonName
		{
			get
			{
				return this._PersonName;
			}
			set
			{
				if ((this._PersonName != value))
				{
					this.SendPropertyChanging();
					this._PersonName = value;
					this.SendPropertyChanged("PersonName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_MovieTrailer", Storage="_MovieTrailers", ThisKey="PersonId", OtherKey="DirectorPersonId")]
		public EntitySet<MovieTrailer> MovieTrailers
		{
			get
			{
				return this._MovieTrailers;
			}
			set
			{
				this._MovieTrailers.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_MovieTrailer_Person", Storage="_MovieTrailer_Persons", ThisKey="PersonId", OtherKey="PersonId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_Series_Person", Storage="_Series_Persons", ThisKey="PersonId", OtherKey="PersonId")]
		public EntitySet<Series_Person> Series_Persons
		{
			get
			{
				return this._Series_Persons;
			}
			set
			{
				this._Series_Persons.Assign(value);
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
		
		private void attach_MovieTrailers(MovieTrailer entity)
		{
			this.SendPropertyChanging();
			entity.Director = this;
		}
		
		private void detach_MovieTrailers(MovieTrailer entity)
		{
			this.SendPropertyChanging();
			entity.Director = null;
		}
		
		private void attach_MovieTrailer_Persons(MovieTrailer_Person entity)
		{
			this.SendPropertyChanging();
			entity.Person = this;
		}
		
		private void detach_MovieTrailer_Persons(MovieTrailer_Person entity)
		{
			this.SendPropertyChanging();
			entity.Person = null;
		}
		
		private void attach_Series_Persons(Series_Person entity)
		{
			this.SendPropertyChanging();
			entity.Person = this;
		}
		
		private void detach_Series_Persons(Series_Person entity)
		{
			this.SendPropertyChanging();
			entity.Person = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Ratings")]
	public class Rating : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _RatingId;
		
		private string _RatingDesc;
		
		private EntitySet<MovieTrailer> _MovieTrailers;
		
		public Rating()
		{
			this._MovieTrailers = new EntitySet<MovieTrailer>(new Action<MovieTrailer>(this.attach_MovieTrailers), new Action<MovieTrailer>(this.detach_MovieTrailers));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RatingId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int RatingId
		{
			get
			{
				return this._RatingId;
			}
			set
			{
				if ((this._RatingId != value))
				{
					this.SendPropertyChanging();
					this._RatingId = value;
					this.SendPropertyChanged("RatingId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RatingDesc", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string RatingDesc
		{
			get
			{
				return this._RatingDesc;
			}
			set
			{
				if ((this._RatingDesc != value))
				{
					this.SendPropertyChanging();
					this._RatingDesc = value;
					this.SendPropertyChanged("RatingDesc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Rating_MovieTrailer", Storage="_MovieTrailers", ThisKey="RatingId", OtherKey="RatingId")]
		public EntitySet<MovieTrailer> MovieTrailers
		{
			get
			{
				return this._MovieTrailers;
			}
			set
			{
				this._MovieTrailers.Assign(value);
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
		
		private void attach_MovieTrailers(MovieTrailer entity)
		{
			this.SendPropertyChanging();
			entity.Rating = this;
		}
		
		private void detach_MovieTrailers(MovieTrailer entity)
		{
			this.SendPropertyChanging();
			entity.Rating = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Studios")]
	public class Studio : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _StudioId;
		
		private string _StudioName;
		
		private EntitySet<MovieTrailer> _MovieTrailers;
		
		public Studio()
		{
			this._MovieTrailers = new EntitySet<MovieTrailer>(new Action<MovieTrailer>(this.attach_MovieTrailers), new Action<MovieTrailer>(this.detach_MovieTrailers));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StudioId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int StudioId
		{
			get
			{
				return this._StudioId;
			}
			set
			{
				if ((this._StudioId != value))
				{
					this.SendPropertyChanging();
					this._StudioId = value;
					this.SendPropertyChanged("StudioId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StudioName", DbType="NVarChar(150)", UpdateCheck=UpdateCheck.Never)]
		public string StudioName
		{
			get
			{
				return this._StudioName;
			}
			set
			{
				if ((this._StudioName != value))
				{
					this.SendPropertyChanging();
					this._StudioName = value;
					this.SendPropertyChanged("StudioName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Studio_MovieTrailer", Storage="_MovieTrailers", ThisKey="StudioId", OtherKey="StudioId")]
		public EntitySet<MovieTrailer> MovieTrailers
		{
			get
			{
				return this._MovieTrailers;
			}
			set
			{
				this._MovieTrailers.Assign(value);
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
		
		private void attach_MovieTrailers(MovieTrailer entity)
		{
			this.SendPropertyChanging();
			entity.Studio = this;
		}
		
		private void detach_MovieTrailers(MovieTrailer entity)
		{
			this.SendPropertyChanging();
			entity.Studio = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Genres")]
	public class Genre : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _GenreId;
		
		private string _GenreDesc;
		
		private EntitySet<MovieTrailer_Genre> _MovieTrailer_Genres;
		
		private EntitySet<Series_Genre> _Series_Genres;
		
		public Genre()
		{
			this._MovieTrailer_Genres = new EntitySet<MovieTrailer_Genre>(new Action<MovieTrailer_Genre>(this.attach_MovieTrailer_Genres), new Action<MovieTrailer_Genre>(this.detach_MovieTrailer_Genres));
			this._Series_Genres = new EntitySet<Series_Genre>(new Action<Series_Genre>(this.attach_Series_Genres), new Action<Series_Genre>(this.detach_Series_Genres));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenreId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int GenreId
		{
			get
			{
				return this._GenreId;
			}
			set
			{
				if ((this._GenreId != value))
				{
					this.SendPropertyChanging();
					this._GenreId = value;
					this.SendPropertyChanged("GenreId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenreDesc", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string GenreDesc
		{
			get
			{
				return this._GenreDesc;
			}
			set
			{
				if ((this._GenreDesc != value))
				{
					this.SendPropertyChanging();
					this._GenreDesc = value;
					this.SendPropertyChanged("GenreDesc");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Genre_MovieTrailer_Genre", Storage="_MovieTrailer_Genres", ThisKey="GenreId", OtherKey="GenreId")]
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Genre_Series_Genre", Storage="_Series_Genres", ThisKey="GenreId", OtherKey="GenreId")]
		public EntitySet<Series_Genre> Series_Genres
		{
			get
			{
				return this._Series_Genres;
			}
			set
			{
				this._Series_Genres.Assign(value);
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
			entity.Genre = this;
		}
		
		private void detach_MovieTrailer_Genres(MovieTrailer_Genre entity)
		{
			this.SendPropertyChanging();
			entity.Genre = null;
		}
		
		private void attach_Series_Genres(Series_Genre entity)
		{
			this.SendPropertyChanging();
			entity.Genre = this;
		}
		
		private void detach_Series_Genres(Series_Genre entity)
		{
			this.SendPropertyChanging();
			entity.Genre = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MovieTrailer_Genres")]
	public class MovieTrailer_Genre : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MovieTrailerGenreId;
		
		private int _MovieTrailerId;
		
		private int _GenreId;
		
		private EntityRef<MovieTrailer> _MovieTrailer;
		
		private EntityRef<Genre> _Genre;
		
		public MovieTrailer_Genre()
		{
			this._MovieTrailer = default(EntityRef<MovieTrailer>);
			this._Genre = default(EntityRef<Genre>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovieTrailerGenreId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MovieTrailerGenreId
		{
			get
			{
				return this._MovieTrailerGenreId;
			}
			set
			{
				if ((this._MovieTrailerGenreId != value))
				{
					this.SendPropertyChanging();
					this._MovieTrailerGenreId = value;
					this.SendPropertyChanged("MovieTrailerGenreId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovieTrailerId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._MovieTrailer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MovieTrailerId = value;
					this.SendPropertyChanged("MovieTrailerId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenreId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int GenreId
		{
			get
			{
				return this._GenreId;
			}
			set
			{
				if ((this._GenreId != value))
				{
					if (this._Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._GenreId = value;
					this.SendPropertyChanged("GenreId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MovieTrailer_MovieTrailer_Genre", Storage="_MovieTrailer", ThisKey="MovieTrailerId", OtherKey="MovieTrailerId", IsForeignKey=true)]
		public MovieTrailer MovieTrailer
		{
			get
			{
				return this._MovieTrailer.Entity;
			}
			set
			{
				MovieTrailer previousValue = this._MovieTrailer.Entity;
				if (((previousValue != value) 
							|| (this._MovieTrailer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MovieTrailer.Entity = null;
						previousValue.MovieTrailer_Genres.Remove(this);
					}
					this._MovieTrailer.Entity = value;
					if ((value != null))
					{
						value.MovieTrailer_Genres.Add(this);
						this._MovieTrailerId = value.MovieTrailerId;
					}
					else
					{
						this._MovieTrailerId = default(int);
					}
					this.SendPropertyChanged("MovieTrailer");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Genre_MovieTrailer_Genre", Storage="_Genre", ThisKey="GenreId", OtherKey="GenreId", IsForeignKey=true)]
		public Genre Genre
		{
			get
			{
				return this._Genre.Entity;
			}
			set
			{
				Genre previousValue = this._Genre.Entity;
				if (((previousValue != value) 
							|| (this._Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Genre.Entity = null;
						previousValue.MovieTrailer_Genres.Remove(this);
					}
					this._Genre.Entity = value;
					if ((value != null))
					{
						value.MovieTrailer_Genres.Add(this);
						this._GenreId = value.GenreId;
					}
					else
					{
						this._GenreId = default(int);
					}
					this.SendPropertyChanged("Genre");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MovieTrailer_Persons")]
	public class MovieTrailer_Person : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MovieTrailerPersonId;
		
		private int _MovieTrailerId;
		
		private int _PersonId;
		
		private EntityRef<MovieTrailer> _MovieTrailer;
		
		private EntityRef<Person> _Person;
		
		public MovieTrailer_Person()
		{
			this._MovieTrailer = default(EntityRef<MovieTrailer>);
			this._Person = default(EntityRef<Person>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovieTrailerPersonId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MovieTrailerPersonId
		{
			get
			{
				return this._MovieTrailerPersonId;
			}
			set
			{
				if ((this._MovieTrailerPersonId != value))
				{
					this.SendPropertyChanging();
					this._MovieTrailerPersonId = value;
					this.SendPropertyChanged("MovieTrailerPersonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovieTrailerId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._MovieTrailer.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MovieTrailerId = value;
					this.SendPropertyChanged("MovieTrailerId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				if ((this._PersonId != value))
				{
					if (this._Person.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MovieTrailer_MovieTrailer_Person", Storage="_MovieTrailer", ThisKey="MovieTrailerId", OtherKey="MovieTrailerId", IsForeignKey=true)]
		public MovieTrailer MovieTrailer
		{
			get
			{
				return this._MovieTrailer.Entity;
			}
			set
			{
				MovieTrailer previousValue = this._MovieTrailer.Entity;
				if (((previousValue != value) 
							|| (this._MovieTrailer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MovieTrailer.Entity = null;
						previousValue.MovieTrailer_Persons.Remove(this);
					}
					this._MovieTrailer.Entity = value;
					if ((value != null))
					{
						value.MovieTrailer_Persons.Add(this);
						this._MovieTrailerId = value.MovieTrailerId;
					}
					else
					{
						this._MovieTrailerId = default(int);
					}
					this.SendPropertyChanged("MovieTrailer");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_MovieTrailer_Person", Storage="_Person", ThisKey="PersonId", OtherKey="PersonId", IsForeignKey=true)]
		public Person Person
		{
			get
			{
				return this._Person.Entity;
			}
			set
			{
				Person previousValue = this._Person.Entity;
				if (((previousValue != value) 
							|| (this._Person.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Person.Entity = null;
						previousValue.MovieTrailer_Persons.Remove(this);
					}
					this._Person.Entity = value;
					if ((value != null))
					{
						value.MovieTrailer_Persons.Add(this);
						this._PersonId = value.PersonId;
					}
					else
					{
						this._PersonId = default(int);
					}
					this.SendPropertyChanged("Person");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MediaPlaybacks")]
	public class MediaPlayback : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _MediaPlaybackId;
		
		private string _MediaUrl;
		
		private int _PlaybackTime;
		
		private bool _Played;
		
		public MediaPlayback()
		{

		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MediaPlaybackId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int MediaPlaybackId
		{
			get
			{
				return this._MediaPlaybackId;
			}
			set
			{
				if ((this._MediaPlaybackId != value))
				{
					this.SendPropertyChanging();
					this._MediaPlaybackId = value;
					this.SendPropertyChanged("MediaPlaybackId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MediaUrl", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string MediaUrl
		{
			get
			{
				return this._MediaUrl;
			}
			set
			{
				if ((this._MediaUrl != value))
				{
					this.SendPropertyChanging();
					this._MediaUrl = value;
					this.SendPropertyChanged("MediaUrl");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlaybackTime", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int PlaybackTime
		{
			get
			{
				return this._PlaybackTime;
			}
			set
			{
				if ((this._PlaybackTime != value))
				{
					this.SendPropertyChanging();
					this._PlaybackTime = value;
					this.SendPropertyChanged("PlaybackTime");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Played", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Played
		{
			get
			{
				return this._Played;
			}
			set
			{
				if ((this._Played != value))
				{
					this.SendPropertyChanging();
					this._Played = value;
					this.SendPropertyChanged("Played");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Colors")]
	public class Color : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ColorId;
		
		private EntitySet<Banner_Color> _Banner_Colors;
		
		public Color()
		{
			this._Banner_Colors = new EntitySet<Banner_Color>(new Action<Banner_Color>(this.attach_Banner_Colors), new Action<Banner_Color>(this.detach_Banner_Colors));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ColorId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._ColorId = value;
					this.SendPropertyChanged("ColorId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Color_Banner_Color", Storage="_Banner_Colors", ThisKey="ColorId", OtherKey="ColorId")]
		public EntitySet<Banner_Color> Banner_Colors
		{
			get
			{
				return this._Banner_Colors;
			}
			set
			{
				this._Banner_Colors.Assign(value);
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
		
		private void attach_Banner_Colors(Banner_Color entity)
		{
			this.SendPropertyChanging();
			entity.Color = this;
		}
		
		private void detach_Banner_Colors(Banner_Color entity)
		{
			this.SendPropertyChanging();
			entity.Color = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Series")]
	public class Series : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SeriesId;
		
		private string _SeriesName;
		
		private string _FolderLocation;
		
		private System.Nullable<System.DateTime> _FirstAired;
		
		private System.Nullable<int> _Runtime;
		
		private EntitySet<Series_Genre> _Series_Genres;
		
		private EntitySet<Series_Person> _Series_Persons;
		
		private EntitySet<Season> _Seasons;
		
		private EntitySet<Episode> _Episodes;
		
		private EntitySet<Banner> _Banners;
		
		public Series()
		{
			this._Series_Genres = new EntitySet<Series_Genre>(new Action<Series_Genre>(this.attach_Series_Genres), new Action<Series_Genre>(this.detach_Series_Genres));
			this._Series_Persons = new EntitySet<Series_Person>(new Action<Series_Person>(this.attach_Series_Persons), new Action<Series_Person>(this.detach_Series_Persons));
			this._Seasons = new EntitySet<Season>(new Action<Season>(this.attach_Seasons), new Action<Season>(this.detach_Seasons));
			this._Episodes = new EntitySet<Episode>(new Action<Episode>(this.attach_Episodes), new Action<Episode>(this.detach_Episodes));
			this._Banners = new EntitySet<Banner>(new Action<Banner>(this.attach_Banners), new Action<Banner>(this.detach_Banners));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int SeriesId
		{
			get
			{
				return this._SeriesId;
			}
			set
			{
				if ((this._SeriesId != value))
				{
					this.SendPropertyChanging();
					this._SeriesId = value;
					this.SendPropertyChanged("SeriesId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesName", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string SeriesName
		{
			get
			{
				return this._SeriesName;
			}
			set
			{
				if ((this._SeriesName != value))
				{
					this.SendPropertyChanging();
					this._SeriesName = value;
					this.SendPropertyChanged("SeriesName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FolderLocation", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string FolderLocation
		{
			get
			{
				return this._FolderLocation;
			}
			set
			{
				if ((this._FolderLocation != value))
				{
					this.SendPropertyChanging();
					this._FolderLocation = value;
					this.SendPropertyChanged("FolderLocation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstAired", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> FirstAired
		{
			get
			{
				return this._FirstAired;
			}
			set
			{
				if ((this._FirstAired != value))
				{
					this.SendPropertyChanging();
					this._FirstAired = value;
					this.SendPropertyChanged("FirstAired");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Runtime", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Runtime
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Series_Genre", Storage="_Series_Genres", ThisKey="SeriesId", OtherKey="SeriesId")]
		public EntitySet<Series_Genre> Series_Genres
		{
			get
			{
				return this._Series_Genres;
			}
			set
			{
				this._Series_Genres.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Series_Person", Storage="_Series_Persons", ThisKey="SeriesId", OtherKey="SeriesId")]
		public EntitySet<Series_Person> Series_Persons
		{
			get
			{
				return this._Series_Persons;
			}
			set
			{
				this._Series_Persons.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Season", Storage="_Seasons", ThisKey="SeriesId", OtherKey="SeriesId")]
		public EntitySet<Season> Seasons
		{
			get
			{
				return this._Seasons;
			}
			set
			{
				this._Seasons.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Episode", Storage="_Episodes", ThisKey="SeriesId", OtherKey="SeriesId")]
		public EntitySet<Episode> Episodes
		{
			get
			{
				return this._Episodes;
			}
			set
			{
				this._Episodes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Banner", Storage="_Banners", ThisKey="SeriesId", OtherKey="SeriesId")]
		public EntitySet<Banner> Banners
		{
			get
			{
				return this._Banners;
			}
			set
			{
				this._Banners.Assign(value);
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
		
		private void attach_Series_Genres(Series_Genre entity)
		{
			this.SendPropertyChanging();
			entity.Series = this;
		}
		
		private void detach_Series_Genres(Series_Genre entity)
		{
			this.SendPropertyChanging();
			entity.Series = null;
		}
		
		private void attach_Series_Persons(Series_Person entity)
		{
			this.SendPropertyChanging();
			entity.Series = this;
		}
		
		private void detach_Series_Persons(Series_Person entity)
		{
			this.SendPropertyChanging();
			entity.Series = null;
		}
		
		private void attach_Seasons(Season entity)
		{
			this.SendPropertyChanging();
			entity.Series = this;
		}
		
		private void detach_Seasons(Season entity)
		{
			this.SendPropertyChanging();
			entity.Series = null;
		}
		
		private void attach_Episodes(Episode entity)
		{
			this.SendPropertyChanging();
			entity.Series = this;
		}
		
		private void detach_Episodes(Episode entity)
		{
			this.SendPropertyChanging();
			entity.Series = null;
		}
		
		private void attach_Banners(Banner entity)
		{
			this.SendPropertyChanging();
			entity.Series = this;
		}
		
		private void detach_Banners(Banner entity)
		{
			this.SendPropertyChanging();
			entity.Series = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Series_Genres")]
	public class Series_Genre : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SeriesGenreId;
		
		private int _SeriesId;
		
		private int _GenreId;
		
		private EntityRef<Series> _Series;
		
		private EntityRef<Genre> _Genre;
		
		public Series_Genre()
		{
			this._Series = default(EntityRef<Series>);
			this._Genre = default(EntityRef<Genre>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesGenreId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SeriesGenreId
		{
			get
			{
				return this._SeriesGenreId;
			}
			set
			{
				if ((this._SeriesGenreId != value))
				{
					this.SendPropertyChanging();
					this._SeriesGenreId = value;
					this.SendPropertyChanged("SeriesGenreId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SeriesId
		{
			get
			{
				return this._SeriesId;
			}
			set
			{
				if ((this._SeriesId != value))
				{
					if (this._Series.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SeriesId = value;
					this.SendPropertyChanged("SeriesId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GenreId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int GenreId
		{
			get
			{
				return this._GenreId;
			}
			set
			{
				if ((this._GenreId != value))
				{
					if (this._Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._GenreId = value;
					this.SendPropertyChanged("GenreId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Series_Genre", Storage="_Series", ThisKey="SeriesId", OtherKey="SeriesId", IsForeignKey=true)]
		public Series Series
		{
			get
			{
				return this._Series.Entity;
			}
			set
			{
				Series previousValue = this._Series.Entity;
				if (((previousValue != value) 
							|| (this._Series.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Series.Entity = null;
						previousValue.Series_Genres.Remove(this);
					}
					this._Series.Entity = value;
					if ((value != null))
					{
						value.Series_Genres.Add(this);
						this._SeriesId = value.SeriesId;
					}
					else
					{
						this._SeriesId = default(int);
					}
					this.SendPropertyChanged("Series");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Genre_Series_Genre", Storage="_Genre", ThisKey="GenreId", OtherKey="GenreId", IsForeignKey=true)]
		public Genre Genre
		{
			get
			{
				return this._Genre.Entity;
			}
			set
			{
				Genre previousValue = this._Genre.Entity;
				if (((previousValue != value) 
							|| (this._Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Genre.Entity = null;
						previousValue.Series_Genres.Remove(this);
					}
					this._Genre.Entity = value;
					if ((value != null))
					{
						value.Series_Genres.Add(this);
						this._GenreId = value.GenreId;
					}
					else
					{
						this._GenreId = default(int);
					}
					this.SendPropertyChanged("Genre");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Series_Persons")]
	public class Series_Person : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SeriesPersonId;
		
		private int _SeriesId;
		
		private int _PersonId;
		
		private string _Role;
		
		private System.Nullable<int> _SortOrder;
		
		private EntityRef<Series> _Series;
		
		private EntityRef<Person> _Person;
		
		public Series_Person()
		{
			this._Series = default(EntityRef<Series>);
			this._Person = default(EntityRef<Person>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesPersonId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SeriesPersonId
		{
			get
			{
				return this._SeriesPersonId;
			}
			set
			{
				if ((this._SeriesPersonId != value))
				{
					this.SendPropertyChanging();
					this._SeriesPersonId = value;
					this.SendPropertyChanged("SeriesPersonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SeriesId
		{
			get
			{
				return this._SeriesId;
			}
			set
			{
				if ((this._SeriesId != value))
				{
					if (this._Series.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SeriesId = value;
					this.SendPropertyChanged("SeriesId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				if ((this._PersonId != value))
				{
					if (this._Person.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Role", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Role
		{
			get
			{
				return this._Role;
			}
			set
			{
				if ((this._Role != value))
				{
					this.SendPropertyChanging();
					this._Role = value;
					this.SendPropertyChanged("Role");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortOrder", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SortOrder
		{
			get
			{
				return this._SortOrder;
			}
			set
			{
				if ((this._SortOrder != value))
				{
					this.SendPropertyChanging();
					this._SortOrder = value;
					this.SendPropertyChanged("SortOrder");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Series_Person", Storage="_Series", ThisKey="SeriesId", OtherKey="SeriesId", IsForeignKey=true)]
		public Series Series
		{
			get
			{
				return this._Series.Entity;
			}
			set
			{
				Series previousValue = this._Series.Entity;
				if (((previousValue != value) 
							|| (this._Series.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Series.Entity = null;
						previousValue.Series_Persons.Remove(this);
					}
					this._Series.Entity = value;
					if ((value != null))
					{
						value.Series_Persons.Add(this);
						this._SeriesId = value.SeriesId;
					}
					else
					{
						this._SeriesId = default(int);
					}
					this.SendPropertyChanged("Series");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_Series_Person", Storage="_Person", ThisKey="PersonId", OtherKey="PersonId", IsForeignKey=true)]
		public Person Person
		{
			get
			{
				return this._Person.Entity;
			}
			set
			{
				Person previousValue = this._Person.Entity;
				if (((previousValue != value) 
							|| (this._Person.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Person.Entity = null;
						previousValue.Series_Persons.Remove(this);
					}
					this._Person.Entity = value;
					if ((value != null))
					{
						value.Series_Persons.Add(this);
						this._PersonId = value.PersonId;
					}
					else
					{
						this._PersonId = default(int);
					}
					this.SendPropertyChanged("Person");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Seasons")]
	public class Season : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _SeasonId;
		
		private int _SeriesId;
		
		private int _SeasonNumber;
		
		private string _ImageLocation;
		
		private bool _Watched;
		
		private EntitySet<Episode> _Episodes;
		
		private EntityRef<Series> _Series;
		
		public Season()
		{
			this._Episodes = new EntitySet<Episode>(new Action<Episode>(this.attach_Episodes), new Action<Episode>(this.detach_Episodes));
			this._Series = default(EntityRef<Series>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeasonId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int SeasonId
		{
			get
			{
				return this._SeasonId;
			}
			set
			{
				if ((this._SeasonId != value))
				{
					this.SendPropertyChanging();
					this._SeasonId = value;
					this.SendPropertyChanged("SeasonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SeriesId
		{
			get
			{
				return this._SeriesId;
			}
			set
			{
				if ((this._SeriesId != value))
				{
					if (this._Series.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SeriesId = value;
					this.SendPropertyChanged("SeriesId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeasonNumber", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SeasonNumber
		{
			get
			{
				return this._SeasonNumber;
			}
			set
			{
				if ((this._SeasonNumber != value))
				{
					this.SendPropertyChanging();
					this._SeasonNumber = value;
					this.SendPropertyChanged("SeasonNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImageLocation", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string ImageLocation
		{
			get
			{
				return this._ImageLocation;
			}
			set
			{
				if ((this._ImageLocation != value))
				{
					this.SendPropertyChanging();
					this._ImageLocation = value;
					this.SendPropertyChanged("ImageLocation");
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

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Season_Episode", Storage="_Episodes", ThisKey="SeasonId", OtherKey="SeasonId")]
		public EntitySet<Episode> Episodes
		{
			get
			{
				return this._Episodes;
			}
			set
			{
				this._Episodes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Season", Storage="_Series", ThisKey="SeriesId", OtherKey="SeriesId", IsForeignKey=true)]
		public Series Series
		{
			get
			{
				return this._Series.Entity;
			}
			set
			{
				Series previousValue = this._Series.Entity;
				if (((previousValue != value) 
							|| (this._Series.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Series.Entity = null;
						previousValue.Seasons.Remove(this);
					}
					this._Series.Entity = value;
					if ((value != null))
					{
						value.Seasons.Add(this);
						this._SeriesId = value.SeriesId;
					}
					else
					{
						this._SeriesId = default(int);
					}
					this.SendPropertyChanged("Series");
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
		
		private void attach_Episodes(Episode entity)
		{
			this.SendPropertyChanging();
			entity.Season = this;
		}
		
		private void detach_Episodes(Episode entity)
		{
			this.SendPropertyChanging();
			entity.Season = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Episodes")]
	public class Episode : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _EpisodeId;
		
		private int _SeriesId;
		
		private int _SeasonId;
		
		private string _EpisodeName;
		
		private System.Nullable<int> _EpisodeNumber;
		
		private System.Nullable<int> _SeasonNumber;
		
		private System.Nullable<double> _Rating;
		
		private System.Nullable<System.DateTime> _FirstAired;
		
		private string _Overview;
		
		private string _FileLocation;
		
		private EntityRef<Series> _Series;
		
		private EntityRef<Season> _Season;
		
		public Episode()
		{
			this._Series = default(EntityRef<Series>);
			this._Season = default(EntityRef<Season>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EpisodeId", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int EpisodeId
		{
			get
			{
				return this._EpisodeId;
			}
			set
			{
				if ((this._EpisodeId != value))
				{
					this.SendPropertyChanging();
					this._EpisodeId = value;
					this.SendPropertyChanged("EpisodeId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SeriesId
		{
			get
			{
				return this._SeriesId;
			}
			set
			{
				if ((this._SeriesId != value))
				{
					if (this._Series.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SeriesId = value;
					this.SendPropertyChanged("SeriesId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeasonId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SeasonId
		{
			get
			{
				return this._SeasonId;
			}
			set
			{
				if ((this._SeasonId != value))
				{
					if (this._Season.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SeasonId = value;
					this.SendPropertyChanged("SeasonId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EpisodeName", DbType="NVarChar(300)", UpdateCheck=UpdateCheck.Never)]
		public string EpisodeName
		{
			get
			{
				return this._EpisodeName;
			}
			set
			{
				if ((this._EpisodeName != value))
				{
					this.SendPropertyChanging();
					this._EpisodeName = value;
					this.SendPropertyChanged("EpisodeName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EpisodeNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> EpisodeNumber
		{
			get
			{
				return this._EpisodeNumber;
			}
			set
			{
				if ((this._EpisodeNumber != value))
				{
					this.SendPropertyChanging();
					this._EpisodeNumber = value;
					this.SendPropertyChanged("EpisodeNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeasonNumber", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> SeasonNumber
		{
			get
			{
				return this._SeasonNumber;
			}
			set
			{
				if ((this._SeasonNumber != value))
				{
					this.SendPropertyChanging();
					this._SeasonNumber = value;
					this.SendPropertyChanged("SeasonNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rating", DbType="Float", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<double> Rating
		{
			get
			{
				return this._Rating;
			}
			set
			{
				if ((this._Rating != value))
				{
					this.SendPropertyChanging();
					this._Rating = value;
					this.SendPropertyChanged("Rating");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstAired", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> FirstAired
		{
			get
			{
				return this._FirstAired;
			}
			set
			{
				if ((this._FirstAired != value))
				{
					this.SendPropertyChanging();
					this._FirstAired = value;
					this.SendPropertyChanged("FirstAired");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Overview", DbType="NVarChar(4000)", UpdateCheck=UpdateCheck.Never)]
		public string Overview
		{
			get
			{
				return this._Overview;
			}
			set
			{
				if ((this._Overview != value))
				{
					this.SendPropertyChanging();
					this._Overview = value;
					this.SendPropertyChanged("Overview");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileLocation", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string FileLocation
		{
			get
			{
				return this._FileLocation;
			}
			set
			{
				if ((this._FileLocation != value))
				{
					this.SendPropertyChanging();
					this._FileLocation = value;
					this.SendPropertyChanged("FileLocation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Episode", Storage="_Series", ThisKey="SeriesId", OtherKey="SeriesId", IsForeignKey=true)]
		public Series Series
		{
			get
			{
				return this._Series.Entity;
			}
			set
			{
				Series previousValue = this._Series.Entity;
				if (((previousValue != value) 
							|| (this._Series.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Series.Entity = null;
						previousValue.Episodes.Remove(this);
					}
					this._Series.Entity = value;
					if ((value != null))
					{
						value.Episodes.Add(this);
						this._SeriesId = value.SeriesId;
					}
					else
					{
						this._SeriesId = default(int);
					}
					this.SendPropertyChanged("Series");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Season_Episode", Storage="_Season", ThisKey="SeasonId", OtherKey="SeasonId", IsForeignKey=true)]
		public Season Season
		{
			get
			{
				return this._Season.Entity;
			}
			set
			{
				Season previousValue = this._Season.Entity;
				if (((previousValue != value) 
							|| (this._Season.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Season.Entity = null;
						previousValue.Episodes.Remove(this);
					}
					this._Season.Entity = value;
					if ((value != null))
					{
						value.Episodes.Add(this);
						this._SeasonId = value.SeasonId;
					}
					else
					{
						this._SeasonId = default(int);
					}
					this.SendPropertyChanged("Season");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Banners")]
	public class Banner : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _BannerId;
		
		private int _SeriesId;
		
		private string _BannerPath;
		
		private string _BannerType;
		
		private System.Nullable<int> _Season;
		
		private EntitySet<Banner_Color> _Banner_Colors;
		
		private EntityRef<Series> _Series;
		
		public Banner()
		{
			this._Banner_Colors = new EntitySet<Banner_Color>(new Action<Banner_Color>(this.attach_Banner_Colors), new Action<Banner_Color>(this.detach_Banner_Colors));
			this._Series = default(EntityRef<Series>);
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BannerId", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._BannerId = value;
					this.SendPropertyChanged("BannerId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeriesId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int SeriesId
		{
			get
			{
				return this._SeriesId;
			}
			set
			{
				if ((this._SeriesId != value))
				{
					if (this._Series.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SeriesId = value;
					this.SendPropertyChanged("SeriesId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BannerPath", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string BannerPath
		{
			get
			{
				return this._BannerPath;
			}
			set
			{
				if ((this._BannerPath != value))
				{
					this.SendPropertyChanging();
					this._BannerPath = value;
					this.SendPropertyChanged("BannerPath");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BannerType", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string BannerType
		{
			get
			{
				return this._BannerType;
			}
			set
			{
				if ((this._BannerType != value))
				{
					this.SendPropertyChanging();
					this._BannerType = value;
					this.SendPropertyChanged("BannerType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Season", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Season
		{
			get
			{
				return this._Season;
			}
			set
			{
				if ((this._Season != value))
				{
					this.SendPropertyChanging();
					this._Season = value;
					this.SendPropertyChanged("Season");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Banner_Banner_Color", Storage="_Banner_Colors", ThisKey="BannerId", OtherKey="BannerId")]
		public EntitySet<Banner_Color> Banner_Colors
		{
			get
			{
				return this._Banner_Colors;
			}
			set
			{
				this._Banner_Colors.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Series_Banner", Storage="_Series", ThisKey="SeriesId", OtherKey="SeriesId", IsForeignKey=true)]
		public Series Series
		{
			get
			{
				return this._Series.Entity;
			}
			set
			{
				Series previousValue = this._Series.Entity;
				if (((previousValue != value) 
							|| (this._Series.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Series.Entity = null;
						previousValue.Banners.Remove(this);
					}
					this._Series.Entity = value;
					if ((value != null))
					{
						value.Banners.Add(this);
						this._SeriesId = value.SeriesId;
					}
					else
					{
						this._SeriesId = default(int);
					}
					this.SendPropertyChanged("Series");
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
		
		private void attach_Banner_Colors(Banner_Color entity)
		{
			this.SendPropertyChanging();
			entity.Banner = this;
		}
		
		private void detach_Banner_Colors(Banner_Color entity)
		{
			this.SendPropertyChanging();
			entity.Banner = null;
		}
	}
}
