namespace MyMoviesBrowserLibrary.MyMovies {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="MyMovies")]
	public partial class MyMoviesDataContext : System.Data.Linq.DataContext
	{
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public MyMoviesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<Title> Titles
		{
			get
			{
				return this.GetTable<Title>();
			}
		}
		
		public System.Data.Linq.Table<Genre> Genres
		{
			get
			{
				return this.GetTable<Genre>();
			}
		}
		
		public System.Data.Linq.Table<Category> Categories
		{
			get
			{
				return this.GetTable<Category>();
			}
		}
		
		public System.Data.Linq.Table<TitleGenre> TitleGenres
		{
			get
			{
				return this.GetTable<TitleGenre>();
			}
		}
		
		public System.Data.Linq.Table<TitleCategory> TitleCategories
		{
			get
			{
				return this.GetTable<TitleCategory>();
			}
		}
		
		public System.Data.Linq.Table<TitleSerie> TitleSeries
		{
			get
			{
				return this.GetTable<TitleSerie>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTitles")]
	public class Title : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intId;
		
		private string _nvcName;
		
		private string _SortTitle;
		
		private string _nvcStudio;
		
		private string _nvcFolder;
		
		private System.Nullable<int> _intCertification;
		
		private System.Nullable<int> _intRating;
		
		private System.Nullable<System.DateTime> _datAdded;
		
		private System.Nullable<System.DateTime> _datReleaseDate;
		
		private bool _Watched;
		
		public Title()
		{

		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nvcName", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string nvcName
		{
			get
			{
				return this._nvcName;
			}
			set
			{
				if ((this._nvcName != value))
				{
					this.SendPropertyChanging();
					this._nvcName = value;
					this.SendPropertyChanged("nvcName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SortTitle", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nvcStudio", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string nvcStudio
		{
			get
			{
				return this._nvcStudio;
			}
			set
			{
				if ((this._nvcStudio != value))
				{
					this.SendPropertyChanging();
					this._nvcStudio = value;
					this.SendPropertyChanged("nvcStudio");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nvcFolder", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string nvcFolder
		{
			get
			{
				return this._nvcFolder;
			}
			set
			{
				if ((this._nvcFolder != value))
				{
					this.SendPropertyChanging();
					this._nvcFolder = value;
					this.SendPropertyChanged("nvcFolder");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCertification", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> intCertification
		{
			get
			{
				return this._intCertification;
			}
			set
			{
				if ((this._intCertification != value))
				{
					this.SendPropertyChanging();
					this._intCertification = value;
					this.SendPropertyChanged("intCertification");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intRating", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> intRating
		{
			get
			{
				return this._intRating;
			}
			set
			{
				if ((this._intRating != value))
				{
					this.SendPropertyChanging();
					this._intRating = value;
					this.SendPropertyChanged("intRating");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datAdded", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> datAdded
		{
			get
			{
				return this._datAdded;
			}
			set
			{
				if ((this._datAdded != value))
				{
					this.SendPropertyChanging();
					this._datAdded = value;
					this.SendPropertyChanged("datAdded");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datReleaseDate", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> datReleaseDate
		{
			get
			{
				return this._datReleaseDate;
			}
			set
			{
				if ((this._datReleaseDate != value))
				{
					this.SendPropertyChanging();
					this._datReleaseDate = value;
					this.SendPropertyChanged("datReleaseDate");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblGenres")]
	public class Genre : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intId;
		
		private string _nvcName;
		
		public Genre()
		{

		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nvcName", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string nvcName
		{
			get
			{
				return this._nvcName;
			}
			set
			{
				if ((this._nvcName != value))
				{
					this.SendPropertyChanging();
					this._nvcName = value;
					this.SendPropertyChanged("nvcName");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblCategories")]
	public class Category : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intId;
		
		private string _nvcName;
		
		public Category()
		{

		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nvcName", DbType="NVarChar(250)", UpdateCheck=UpdateCheck.Never)]
		public string nvcName
		{
			get
			{
				return this._nvcName;
			}
			set
			{
				if ((this._nvcName != value))
				{
					this.SendPropertyChanging();
					this._nvcName = value;
					this.SendPropertyChanged("nvcName");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTitleGenres")]
	public class TitleGenre : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intId;
		
		private int _intTitle;
		
		private int _intGenre;
		
		public TitleGenre()
		{

		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTitle", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int intTitle
		{
			get
			{
				return this._intTitle;
			}
			set
			{
				if ((this._intTitle != value))
				{
					this.SendPropertyChanging();
					this._intTitle = value;
					this.SendPropertyChanged("intTitle");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intGenre", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int intGenre
		{
			get
			{
				return this._intGenre;
			}
			set
			{
				if ((this._intGenre != value))
				{
					this.SendPropertyChanging();
					this._intGenre = value;
					this.SendPropertyChanged("intGenre");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTitleCategories")]
	public class TitleCategory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intId;
		
		private int _intTitle;
		
		private int _intCategory;
		
		public TitleCategory()
		{

		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTitle", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int intTitle
		{
			get
			{
				return this._intTitle;
			}
			set
			{
				if ((this._intTitle != value))
				{
					this.SendPropertyChanging();
					this._intTitle = value;
					this.SendPropertyChanged("intTitle");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intCategory", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int intCategory
		{
			get
			{
				return this._intCategory;
			}
			set
			{
				if ((this._intCategory != value))
				{
					this.SendPropertyChanging();
					this._intCategory = value;
					this.SendPropertyChanged("intCategory");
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblTitleSeries")]
	public class TitleSerie : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _intId;
		
		private int _intTitle;
		
		private int _intTitleSerie;
		
		public TitleSerie()
		{

		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int intId
		{
			get
			{
				return this._intId;
			}
			set
			{
				if ((this._intId != value))
				{
					this.SendPropertyChanging();
					this._intId = value;
					this.SendPropertyChanged("intId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTitle", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int intTitle
		{
			get
			{
				return this._intTitle;
			}
			set
			{
				if ((this._intTitle != value))
				{
					this.SendPropertyChanging();
					this._intTitle = value;
					this.SendPropertyChanged("intTitle");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intTitleSerie", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int intTitleSerie
		{
			get
			{
				return this._intTitleSerie;
			}
			set
			{
				if ((this._intTitleSerie != value))
				{
					this.SendPropertyChanging();
					this._intTitleSerie = value;
					this.SendPropertyChanged("intTitleSerie");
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
