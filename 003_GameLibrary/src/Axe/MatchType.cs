namespace GameLibrary.Axe
{
    /// <summary>
    /// How a set of values is compared against a required set.
    /// </summary>
    public enum MatchType
    {
        Exact,
        All,
        AnyOf,
        None,
        NotAll
    }
// end of namespace axe
}
