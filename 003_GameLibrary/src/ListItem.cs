namespace GameLibrary
{
    /// <summary>
    /// One row of a ListSelect.
    /// </summary>
    public class ListItem
    {
        public string Name = "";
    }
}
