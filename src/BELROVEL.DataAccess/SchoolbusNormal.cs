/*
 * Maps rows of dbo.schoolbus_normal to SchoolbusNormal objects keyed by a server-assigned ID. Each
 * object holds optional PID and TypeID numbers, a Lat and Lng pair, ServerTime and RTC timestamps,
 * three tag strings and an IMEI. The class name differs from the table name, so queries rely on
 * the TableAttribute. The columns carry no Name, so each takes its property name. Every property
 * but ID is nullable in both the database and .NET, so a freshly constructed object inserts NULL
 * for all of them, and a setter fires its hooks and events only when the new value differs.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.schoolbus_normal")]
	public partial class SchoolbusNormal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging raise; because its name is empty, a listener cannot
		/// tell from this event whether Lat or Tag is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The backing fields are what LINQ to SQL fills when loading, through each column's
		/// Storage setting, so loaded rows never raise change events.
		/// </summary>
		private int _ID;
		
		private System.Nullable<int> _PID;
		
		private System.Nullable<int> _TypeID;
		
		private System.Nullable<decimal> _Lat;
		
		private System.Nullable<decimal> _Lng;
		
		private System.Nullable<System.DateTime> _ServerTime;
		
		private System.Nullable<System.DateTime> _RTC;
		
		private string _Tag;
		
		private string _TagInside;
		
		private string _TagOutside;
		
		private string _IMEI;
		
			#region Extensibility Method Declarations
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnPIDChanging(System.Nullable<int> value);
    partial void OnPIDChanged();
    partial void OnTypeIDChanging(System.Nullable<int> value);
    partial void OnTypeIDChanged();
    partial void OnLatChanging(System.Nullable<decimal> value);
    partial void OnLatChanged();
    partial void OnLngChanging(System.Nullable<decimal> value);
    partial void OnLngChanged();
    partial void OnServerTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnServerTimeChanged();
    partial void OnRTCChanging(System.Nullable<System.DateTime> value);
    partial void OnRTCChanged();
    partial void OnTagChanging(string value);
    partial void OnTagChanged();
    partial void OnTagInsideChanging(string value);
    partial void OnTagInsideChanged();
    partial void OnTagOutsideChanging(string value);
    partial void OnTagOutsideChanged();
    partial void OnIMEIChanging(string value);
    partial void OnIMEIChanged();
		#endregion


		/// <summary>
		/// The constructor sets no fields; anything needed at creation belongs in an OnCreated
		/// implementation in another part of the partial class.
		/// </summary>
		public SchoolbusNormal()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated keeps ID out of INSERT statements; after SubmitChanges, AutoSync.OnInsert
		/// reads the new identity back, so a new object shows 0 here until then.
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
		/// PID is a nullable int column with no mapped association, so nothing in this class ties
		/// it to another row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PID", DbType="Int")]
		public System.Nullable<int> PID
		{
			get
			{
				return this._PID;
			}
			set
			{
				if ((this._PID != value))
				{
					this.OnPIDChanging(value);
					this.SendPropertyChanging();
					this._PID = value;
					this.SendPropertyChanged("PID");
					this.OnPIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeID", DbType="Int")]
		public System.Nullable<int> TypeID
		{
			get
			{
				return this._TypeID;
			}
			set
			{
				if ((this._TypeID != value))
				{
					this.OnTypeIDChanging(value);
					this.SendPropertyChanging();
					this._TypeID = value;
					this.SendPropertyChanged("TypeID");
					this.OnTypeIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,6) holds up to 12 digits before the point and 6 after, so 31.230416 fits
		/// exactly while a seventh fractional digit does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lat", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> Lat
		{
			get
			{
				return this._Lat;
			}
			set
			{
				// Lifted decimal comparison treats 31.2 and 31.200000 as equal, so reassigning the
				// same coordinate with a different scale raises no events.
				if ((this._Lat != value))
				{
					this.OnLatChanging(value);
					this.SendPropertyChanging();
					this._Lat = value;
					this.SendPropertyChanged("Lat");
					this.OnLatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Lng", DbType="Decimal(18,6)")]
		public System.Nullable<decimal> Lng
		{
			get
			{
				return this._Lng;
			}
			set
			{
				if ((this._Lng != value))
				{
					this.OnLngChanging(value);
					this.SendPropertyChanging();
					this._Lng = value;
					this.SendPropertyChanged("Lng");
					this.OnLngChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ServerTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> ServerTime
		{
			get
			{
				return this._ServerTime;
			}
			set
			{
				if ((this._ServerTime != value))
				{
					// OnServerTimeChanging runs while the field still holds the old value, so an
					// implementation can compare old and new; OnServerTimeChanged runs only after
					// listeners have seen PropertyChanged.
					this.OnServerTimeChanging(value);
					this.SendPropertyChanging();
					this._ServerTime = value;
					this.SendPropertyChanged("ServerTime");
					this.OnServerTimeChanged();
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
		/// Tag, TagInside and TagOutside are unbounded Unicode NVarChar(MAX) columns, while IMEI
		/// below is VarChar(50).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tag", DbType="NVarChar(MAX)")]
		public string Tag
		{
			get
			{
				return this._Tag;
			}
			set
			{
				if ((this._Tag != value))
				{
					this.OnTagChanging(value);
					this.SendPropertyChanging();
					this._Tag = value;
					this.SendPropertyChanged("Tag");
					this.OnTagChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagInside", DbType="NVarChar(MAX)")]
		public string TagInside
		{
			get
			{
				return this._TagInside;
			}
			set
			{
				if ((this._TagInside != value))
				{
					this.OnTagInsideChanging(value);
					this.SendPropertyChanging();
					this._TagInside = value;
					this.SendPropertyChanged("TagInside");
					this.OnTagInsideChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TagOutside", DbType="NVarChar(MAX)")]
		public string TagOutside
		{
			get
			{
				return this._TagOutside;
			}
			set
			{
				if ((this._TagOutside != value))
				{
					this.OnTagOutsideChanging(value);
					this.SendPropertyChanging();
					this._TagOutside = value;
					this.SendPropertyChanged("TagOutside");
					this.OnTagOutsideChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IMEI", DbType="VarChar(50)")]
		public string IMEI
		{
			get
			{
				return this._IMEI;
			}
			set
			{
				if ((this._IMEI != value))
				{
					this.OnIMEIChanging(value);
					this.SendPropertyChanging();
					this._IMEI = value;
					this.SendPropertyChanged("IMEI");
					this.OnIMEIChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// It is protected and virtual, so a subclass can intercept change notifications from all
		/// eleven setters at one point.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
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
