/*
 * Setting row holding a text value and an optional integer value.
 */
namespace DataAccess;

public partial class Setting
{
    public int Id { get; set; }

    public string TextValue { get; set; }

    public long? IntValue { get; set; }
}
