/*
 * Holds the display filters used before and the one now in effect. CurrentFilter has no
 * initializer and stays null until one is set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren.CallBrowser
{
  [DataContract(Name = "displayFilterHistory")]
  public class DisplayFilterHistoryModel
  {
    [DataMember(Name = "lastFilters")]
    public List<DisplayFilterModel> LastFilters { get; set; } = new List<DisplayFilterModel>();

    [DataMember(Name = "currentFilter")]
    public DisplayFilterModel CurrentFilter { get; set; }
  }
}
