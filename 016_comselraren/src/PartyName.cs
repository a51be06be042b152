/*
 * Holds a party's name from the database plus an optional phone-book name; ToString returns the
 * one the precedence flag prefers and falls back to the other when that one is empty.
 */
namespace com.selraren
{
  public class PartyName
  {
    public string PhoneBookEntry { get; private set; } = string.Empty;

    public PartyName( string name )
    {
      Value = name; // Value defines value through a readonly property
    }

    public void SetPhoneBookEntry(string name, bool phoneBookPrecedesDatabase)
    {
      // Null is stored as empty so the emptiness checks in ToString behave the same for both.
      PhoneBookEntry = name ?? string.Empty;
      PhoneBookPrecedesDatabase = phoneBookPrecedesDatabase;
    }

    public string Value { get; }

    public bool PhoneBookPrecedesDatabase { get; set; } = false;

    /// <summary>
    /// With Value "A" and PhoneBookEntry "B", precedence on gives "B" and off gives "A"; if the
    /// preferred one is empty, the other is returned.
    /// </summary>
    public override string ToString()
    {
      if (PhoneBookPrecedesDatabase)
      {
        return !string.IsNullOrEmpty(PhoneBookEntry) ? PhoneBookEntry : Value;
      }
      else
      {
        return !string.IsNullOrEmpty(Value) ? Value : PhoneBookEntry;
      }
    }

  } // PartyName


} // selraren
