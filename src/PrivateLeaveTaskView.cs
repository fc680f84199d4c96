/*
 * Task-shaped leave row with no navigation properties; unlike AllTaskView, IdProject and IdSkill
 * are int? rather than long?, so ids beyond the int range cannot be held. IdAppUser stays
 * nullable, unlike in PublicLeaveTaskView.
 */
using System;

namespace DataAccess;

public partial class PrivateLeaveTaskView
{
    public long Id { get; set; }

    public short TaskType { get; set; }

    public int? IdProject { get; set; }

    public string Memo { get; set; }

    public Guid TaskGuid { get; set; }

    public DateTimeOffset Start { get; set; }

    public long Duration { get; set; }

    public DateTimeOffset? Finish { get; set; }

    public long ApprovedDuration { get; set; }

    public long? ApprovedBy { get; set; }

    public int? Justification { get; set; }

    public int NumberOfImages { get; set; }

    public long? IdAppUser { get; set; }

    public DateTimeOffset SubmissionDate { get; set; }

    public int? IdSkill { get; set; }

    public bool IsManual { get; set; }

    public byte Status { get; set; }
}
