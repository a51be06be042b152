namespace com.selraren.Licensing
{
    /// <summary>
    /// One level of the record a licensed resource is allocated for (a user, a unit, ...): the kind
    /// of record and its name.
    /// </summary>
    public class Identity
    {
        public Identity(int scope, string name)
        {
            Scope = scope;
            Name = name;
        }

        public int Scope { get; }

        public string Name { get; }
    }
}
