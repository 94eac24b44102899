/*
 * Maps each row of dbo.OrderExec to an object that a LINQ to SQL DataContext can query, insert and
 * update. Each setter does nothing when the value is equal. Otherwise it calls its OnXChanging
 * hook, raises PropertyChanging, stores the field, raises PropertyChanged and then calls
 * OnXChanged. The context listens to these events to learn which tracked objects it must write
 * back on SubmitChanges.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OrderExec")]
	public partial class OrderExec : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OEID;
		
		private string _IMEI;
		
		private int _IsExec;
		
			#region Extensibility Method Declarations
    partial void OnCreated();
    partial void OnOEIDChanging(int value);
    partial void OnOEIDChanged();
    partial void OnIMEIChanging(string value);
    partial void OnIMEIChanged();
    partial void OnIsExecChanging(int value);
    partial void OnIsExecChanged();
		#endregion


		public OrderExec()
		{
			OnCreated();
		}
		
		/// <summary>
		/// The server fills OEID on insert. LINQ to SQL leaves it out of the INSERT, and
		/// AutoSync.OnInsert copies the new identity back here after SubmitChanges, so a new object
		/// shows 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OEID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int OEID
		{
			get
			{
				return this._OEID;
			}
			set
			{
				if ((this._OEID != value))
				{
					this.OnOEIDChanging(value);
					// Raised before the store so a tracking context can copy the old values first;
					// if it were raised after, the copy would hold the new value and the edit
					// could be missed.
					this.SendPropertyChanging();
					this._OEID = value;
					this.SendPropertyChanged("OEID");
					this.OnOEIDChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsExec", DbType="Int NOT NULL")]
		public int IsExec
		{
			get
			{
				return this._IsExec;
			}
			set
			{
				if ((this._IsExec != value))
				{
					this.OnIsExecChanging(value);
					this.SendPropertyChanging();
					this._IsExec = value;
					this.SendPropertyChanged("IsExec");
					this.OnIsExecChanged();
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
