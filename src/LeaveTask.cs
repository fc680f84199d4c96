/*
 * Time slice of one Leave, linked by the required IdLeave, with a start, a duration and an
 * optional finish.
 */
using System;

namespace DataAccess;

public partial class LeaveTask
{
    public long Id { get; set; }

    public long IdLeave { get; set; }

    public DateTimeOffset Start { get; set; }

    public long Duration { get; set; }

    public DateTimeOffset? Finish { get; set; }

    public virtual Leave IdLeaveNavigation { get; set; }
}
