/*
 * Maps rows of dbo.Original, one object per stored record keyed by the server-assigned OID. Each
 * record carries an IMEI, type and alarm ids, three timestamps, a length, the message text and the
 * C and isdelete columns. A LINQ to SQL DataContext fills the private fields directly when it
 * loads rows. It watches PropertyChanging and PropertyChanged when code later sets properties, so
 * only changed objects are updated on SubmitChanges. Each setter keeps one order: compare,
 * OnXChanging hook, PropertyChanging, store, PropertyChanged, OnXChanged hook.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Original")]
	public partial class Original : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OID;
		
		private string _IMEI;
		
		private System.Nullable<int> _TypeID;
		
		private string _AlarmID;
		
		private System.Nullable<System.DateTime> _TrackerTime;
		
		private System.Nullable<System.DateTime> _ServerTime;
		
		private System.Nullable<System.DateTime> _RTC;
		
		private System.Nullable<int> _Length;
		
		private string _Message;
		
		private string _C;
		
		/// <summary>
		/// isdelete is a NOT NULL int, so a new object left unset is inserted with 0.
		/// </summary>
		private int _isdelete;
		
			#region Extensibility Method Declarations
    /// <summary>
    /// These partial hooks have no body here; if no part of the partial class implements one, C#
    /// removes the declaration and every call to it, so the setters pay nothing for them.
    /// </summary>
    partial void OnCreated();
    partial void OnOIDChanging(int value);
    partial void OnOIDChanged();
    partial void OnIMEIChanging(string value);
    partial void OnIMEIChanged();
    partial void OnTypeIDChanging(System.Nullable<int> value);
    partial void OnTypeIDChanged();
    partial void OnAlarmIDChanging(string value);
    partial void OnAlarmIDChanged();
    partial void OnTrackerTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnTrackerTimeChanged();
    partial void OnServerTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnServerTimeChanged();
    partial void OnRTCChanging(System.Nullable<System.DateTime> value);
    partial void OnRTCChanged();
    partial void OnLengthChanging(System.Nullable<int> value);
    partial void OnLengthChanged();
    partial void OnMessageChanging(string value);
    partial void OnMessageChanged();
    partial void OnCChanging(string value);
    partial void OnCChanged();
    partial void OnisdeleteChanging(int value);
    partial void OnisdeleteChanged();
		#endregion


		/// <summary>
		/// OnCreated is the only hook run at construction; it also runs when the DataContext
		/// materializes a loaded row, before the stored values are written into the fields.
		/// </summary>
		public Original()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the private field, so LINQ to SQL reads and writes _OID directly, skipping
		/// the setter and its events. The server assigns the identity on insert, and
		/// AutoSync.OnInsert copies it back here after SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int OID
		{
			get
			{
				return this._OID;
			}
			set
			{
				// For a row the context is tracking, changing the key after load makes
				// SubmitChanges throw, because the key fixes the object's identity in the context.
				if ((this._OID != value))
				{
					this.OnOIDChanging(value);
					this.SendPropertyChanging();
					this._OID = value;
					this.SendPropertyChanged("OID");
					this.OnOIDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeID", DbType="Int")]
		public System.Nullable<int> TypeID
		{
			get
			{
				return this._TypeID;
			}
			set
			{
				// Nullable<int> != is lifted: null against null counts as equal and raises
				// nothing, while null against 5 counts as different and raises both events.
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
		/// AlarmID is stored as VarChar(20), non-Unicode and at most 20 characters, narrower than
		/// the 50 allowed for IMEI.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AlarmID", DbType="VarChar(20)")]
		public string AlarmID
		{
			get
			{
				return this._AlarmID;
			}
			set
			{
				if ((this._AlarmID != value))
				{
					this.OnAlarmIDChanging(value);
					this.SendPropertyChanging();
					this._AlarmID = value;
					this.SendPropertyChanged("AlarmID");
					this.OnAlarmIDChanged();
				}
			}
		}
		
		/// <summary>
		/// These DateTime columns keep no time zone and round milliseconds to 1/300-second steps,
		/// so a time set with .001 comes back as .000 after a reload.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TrackerTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> TrackerTime
		{
			get
			{
				return this._TrackerTime;
			}
			set
			{
				if ((this._TrackerTime != value))
				{
					this.OnTrackerTimeChanging(value);
					this.SendPropertyChanging();
					this._TrackerTime = value;
					this.SendPropertyChanged("TrackerTime");
					this.OnTrackerTimeChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Length", DbType="Int")]
		public System.Nullable<int> Length
		{
			get
			{
				return this._Length;
			}
			set
			{
				if ((this._Length != value))
				{
					this.OnLengthChanging(value);
					this.SendPropertyChanging();
					this._Length = value;
					this.SendPropertyChanged("Length");
					this.OnLengthChanged();
				}
			}
		}
		
		/// <summary>
		/// Message is NVarChar(MAX), Unicode and unbounded, unlike the VarChar columns beside it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Message", DbType="NVarChar(MAX)")]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				if ((this._Message != value))
				{
					this.OnMessageChanging(value);
					this.SendPropertyChanging();
					this._Message = value;
					this.SendPropertyChanged("Message");
					this.OnMessageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_C", DbType="VarChar(255)")]
		public string C
		{
			get
			{
				return this._C;
			}
			set
			{
				// String != compares contents, so assigning an equal but distinct string instance
				// raises no events.
				if ((this._C != value))
				{
					this.OnCChanging(value);
					this.SendPropertyChanging();
					this._C = value;
					this.SendPropertyChanged("C");
					this.OnCChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_isdelete", DbType="Int NOT NULL")]
		public int isdelete
		{
			get
			{
				return this._isdelete;
			}
			set
			{
				if ((this._isdelete != value))
				{
					this.OnisdeleteChanging(value);
					this.SendPropertyChanging();
					this._isdelete = value;
					this.SendPropertyChanged("isdelete");
					this.OnisdeleteChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, each PropertyChanged raise gets new args carrying the
		/// property name, so listeners can react to a single column.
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
