/*
 * Serializable list of party-number prefix modifiers whose Summary joins the summaries of its
 * modifiers in list order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace com.selraren
{
  [DataContract(Name = "partyNumberModifiers")]
  public class PartyNumberPrefixModifierListModel
  {
    public PartyNumberPrefixModifierListModel()
    {
    }

    public string Summary
    {
      get
      {
        // Two modifiers give "'0*'=>'49*', '00*'=>'*'"; an empty list gives "".
        var summary = "";
        foreach (var modifier in PrefixModifiers)
        {
          if (summary.Length > 0)
          {
            summary += ", ";
          }
          summary += modifier.Summary;
        }
        return summary;
      }
    }

    private ICollection<PartyNumberPrefixModifierModel> prefixModifiers = new List<PartyNumberPrefixModifierModel>();

    [DataMember(Name = "modifierList")]
    public ICollection<PartyNumberPrefixModifierModel> PrefixModifiers => prefixModifiers;

    /// <summary>
    /// DataContractSerializer runs no constructors or field initializers, so this creates the list
    /// before the members are read into it.
    /// </summary>
    [OnDeserializing]
    private void OnDeserializing(StreamingContext context)
    {
      prefixModifiers = new List<PartyNumberPrefixModifierModel>();
    }
  }
}
