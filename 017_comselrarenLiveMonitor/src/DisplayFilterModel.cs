/*
 * Holds the live monitor's call filter as a data contract and reports every change through
 * PropertyChanged. Origination and LocalPartyFilterSources raise the event only when their value
 * differs. The two party filters are replaced through SetPartyFilter, which moves the subscription
 * to the new filter. As a result, a change inside a party filter is reported as a change of
 * LocalParty or RemoteParty.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using com.selraren.ServiceAPI;

namespace com.selraren.LiveMonitor
{
	/// <summary>
	/// The live monitor's call filter: local and remote party numbers and the call direction. A
	/// change of any part is reported through PropertyChanged, so the owner can save it.
	/// </summary>
	[DataContract(Name = "displayFilter")]
	public class DisplayFilterModel : INotifyPropertyChanged
	{
		PartyFilterModel localParty;
		PartyFilterModel remoteParty;
		CallOrigination.Direction origination = CallOrigination.Direction.All;
		LiveMonitorPermissions.LocalPartyFilterSourceEnum localPartyFilterSources = LiveMonitorPermissions.LocalPartyFilterSourceEnum.CallingCalledParty;

		public event PropertyChangedEventHandler PropertyChanged;

		public DisplayFilterModel()
		{
			// The filters are set through the properties rather than the fields, so that each one
			// is subscribed to from the start.
			LocalParty = new PartyFilterModel();
			RemoteParty = new PartyFilterModel();
		}

		[DataMember(Name = "localParty")]
		public PartyFilterModel LocalParty
		{
			get { return localParty; }
			set { SetPartyFilter(ref localParty, value, nameof(LocalParty)); }
		}

		[DataMember(Name = "remoteParty")]
		public PartyFilterModel RemoteParty
		{
			get { return remoteParty; }
			set { SetPartyFilter(ref remoteParty, value, nameof(RemoteParty)); }
		}

		[DataMember(Name = "origination")]
		public CallOrigination.Direction Origination
		{
			get { return origination; }
			set
			{
				if (origination != value)
				{
					origination = value;
					OnPropertyChanged(nameof(Origination));
				}
			}
		}

		/// <summary>
		/// Which call fields the local party filter is compared with.
		/// </summary>
		[DataMember(Name = "localPartyFilterSources")]
		public LiveMonitorPermissions.LocalPartyFilterSourceEnum LocalPartyFilterSources
		{
			get { return localPartyFilterSources; }
			set
			{
				if (localPartyFilterSources != value)
				{
					localPartyFilterSources = value;
					OnPropertyChanged(nameof(LocalPartyFilterSources));
				}
			}
		}

		void SetPartyFilter(ref PartyFilterModel field, PartyFilterModel value, string name)
		{
			// The handler is removed from the old filter first, so a replaced filter no longer
			// reports into this model.
			if (field != null)
			{
				field.PropertyChanged -= PartyFilter_PropertyChanged;
			}
			// A null value becomes an empty filter, so the properties never return null after
			// being set. Unlike the other setters, this one raises PropertyChanged even when the
			// same filter is assigned again.
			field = value ?? new PartyFilterModel();
			field.PropertyChanged += PartyFilter_PropertyChanged;
			OnPropertyChanged(name);
		}

		void PartyFilter_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any sender other than the current local filter is reported as RemoteParty. This
			// holds because only the two current filters stay subscribed.
			OnPropertyChanged(sender == localParty ? nameof(LocalParty) : nameof(RemoteParty));
		}

		void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}
}
