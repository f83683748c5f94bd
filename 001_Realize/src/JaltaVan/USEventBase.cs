namespace JaltaVan
{
	/// <summary>
	/// The project's extension of uSequencer's event base: timelineCtrl is the TimelineCtrl of the
	/// sequence the event is on (on it or a parent).
	/// </summary>
	public abstract class USEventBase : global::USEventBase
	{
		public TimelineCtrl timelineCtrl { get { return GetComponentInParent<TimelineCtrl>(); } }
	}
}
