/*
 * Stored license key and data, with the date the row was created.
 */
using System;

namespace DataAccess;

public partial class License
{
    public int Id { get; set; }

    public string LicKey { get; set; }

    public string LicData { get; set; }

    public DateTimeOffset CreationDate { get; set; }
}
