/*
 * Maps rows of dbo.tagdata to TagData objects: a server-assigned ID plus a tagid string, an imei,
 * a lat and lng pair, RTC and servertime timestamps and a message. No ColumnAttribute gives a
 * Name, so each column name comes from its property name, mostly lower case; renaming a property
 * changes the SQL that LINQ to SQL emits. Setters raise PropertyChanging before storing and
 * PropertyChanged after, which lets a DataContext track edits for SubmitChanges.
 */
#pragma warning disable 1591

namespace BELROVEL.DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tagdata")]
	public partial class TagData : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise of every TagData instance, since it is static and
		/// carries no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Each backing field is named in a ColumnAttribute Storage, so LINQ to SQL fills it
		/// directly on load without calling the setter.
		/// </summary>
		private int _ID;
		
		private string _tagid;
		
		private string _imei;
		
		private System.Nullable<decimal> _lat;
		
		private System.Nullable<decimal> _lng;
		
		private System.Nullable<System.DateTime> _RTC;
		
		private System.Nullable<System.DateTime> _servertime;
		
		private string _message;
		
			#region Extensibility Method Declarations
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OntagidChanging(string value);
    partial void OntagidChanged();
    partial void OnimeiChanging(string value);
    partial void OnimeiChanged();
    partial void OnlatChanging(System.Nullable<decimal> value);
    partial void OnlatChanged();
    partial void OnlngChanging(System.Nullable<decimal> value);
    partial void OnlngChanged();
    partial void OnRTCChanging(System.Nullable<System.DateTime> value);
    partial void OnRTCChanged();
    partial void OnservertimeChanging(System.Nullable<System.DateTime> value);
    partial void OnservertimeChanged();
    partial void OnmessageChanging(string value);
    partial void OnmessageChanged();
		#endregion


		public TagData()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity key: a new object keeps 0 until SubmitChanges inserts the row and
		/// AutoSync.OnInsert copies back the value the server chose.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
		/// <summary>
		/// tagid is NVarChar(MAX), so unlike imei, which is VarChar(50), it has no length limit and
		/// keeps Unicode characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagid", DbType="NVarChar(MAX)")]
		public string tagid
		{
			get
			{
				return this._tagid;
			}
			set
			{
				if ((this._tagid != value))
				{
					this.OntagidChanging(value);
					this.SendPropertyChanging();
					this._tagid = value;
					this.SendPropertyChanged("tagid");
					this.OntagidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_imei", DbType="VarChar(50)")]
		public string imei
		{
			get
			{
				return this._imei;
			}
			set
			{
				if ((this._imei != value))
				{
					this.OnimeiChanging(value);
					this.SendPropertyChanging();
					this._imei = value;
					this.SendPropertyChanged("imei");
					this.OnimeiChanged();
				}
			}
		}
		
		/// <summary>
		/// lat and lng share Decimal(18,6), which allows 12 integer and 6 fractional digits, so
		/// -122.419416 fits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lat", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> lat
		{
			get
			{
				return this._lat;
			}
			set
			{
				if ((this._lat != value))
				{
					this.OnlatChanging(value);
					this.SendPropertyChanging();
					this._lat = value;
					this.SendPropertyChanged("lat");
					this.OnlatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lng", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> lng
		{
			get
			{
				return this._lng;
			}
			set
			{
				if ((this._lng != value))
				{
					this.OnlngChanging(value);
					this.SendPropertyChanging();
					this._lng = value;
					this.SendPropertyChanged("lng");
					this.OnlngChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RTC", DbType="DateTime")]
		public System.Nullable<System.DateTime> RTC
		{
			get
			{
				return this._RTC;
			}
			set
			{
				if ((this._RTC != value))
				{
					this.OnRTCChanging(value);
					this.SendPropertyChanging();
					this._RTC = value;
					this.SendPropertyChanged("RTC");
					this.OnRTCChanged();
				}
			}
		}
		
		/// <summary>
		/// servertime is a column separate from RTC; both are nullable and stay null on insert
		/// unless set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_servertime", DbType="DateTime")]
		public System.Nullable<System.DateTime> servertime
		{
			get
			{
				return this._servertime;
			}
			set
			{
				// Under lifted comparison, setting null on a field that is already null does
				// nothing, so no hook or event runs.
				if ((this._servertime != value))
				{
					this.OnservertimeChanging(value);
					this.SendPropertyChanging();
					this._servertime = value;
					this.SendPropertyChanged("servertime");
					this.OnservertimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_message", DbType="NVarChar(MAX)")]
		public string message
		{
			get
			{
				return this._message;
			}
			set
			{
				if ((this._message != value))
				{
					this.OnmessageChanging(value);
					this.SendPropertyChanging();
					this._message = value;
					this.SendPropertyChanged("message");
					this.OnmessageChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached; a DataContext tracking this object is one such
		/// handler.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new args for each raise, carrying the exact name the setter passes, such as
		/// "lat", which matches the property name including its case.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
