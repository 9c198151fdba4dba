/*
 * A plain record that every backend stores. Only Id raises PropertyChanged, and only when the new
 * value differs from the old, so setting Name or the other text fields notifies no listener.
 */
using System;
using System.ComponentModel;
namespace DBPhoneTest
{
	public class Contact : INotifyPropertyChanged
	{
		int _id;
		public int Id
		{
			get { return _id; }
			set
			{
				if (value != _id)
				{
					_id = value;
					NotifyPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Raises the event only when at least one handler is attached.
		/// </summary>
		private void NotifyPropertyChanged(string propertyName)
		{
			if (null != PropertyChanged)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public string Name { get; set; }
		public string Description { get; set; }
		public DateTime CreatedDate { get; set; }
		public string Test1 { get; set; }
		public string Test2 { get; set; }
		public string Test3 { get; set; }
	}
}
