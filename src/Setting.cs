namespace DataAccess;

public partial class Setting
{
    /// <summary>
    /// A setting keeps either a text or an integer value, addressed by Id.
    /// </summary>
    public int Id { get; set; }

    public string TextValue { get; set; }

    public long? IntValue { get; set; }
}
