/*
 * Date span from Start to Finish for an optional user, linked through IdAppUserNavigation.
 */
using System;

namespace DataAccess;

public partial class Vacation
{
    public long Id { get; set; }

    public long? IdAppUser { get; set; }

    public DateTimeOffset Start { get; set; }

    public DateTimeOffset Finish { get; set; }

    public virtual AppUser IdAppUserNavigation { get; set; }
}
