/*
 * Has the same columns as PrivateLeaveTaskView, including int? IdProject and IdSkill, except that
 * IdAppUser is a non-nullable long, so every row carries a user id.
 */
using System;

namespace DataAccess;

public partial class PublicLeaveTaskView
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

    /// <summary>
    /// Reads as 0 rather than null when unset, because the type is not nullable.
    /// </summary>
    public long IdAppUser { get; set; }

    public DateTimeOffset SubmissionDate { get; set; }

    public int? IdSkill { get; set; }

    public bool IsManual { get; set; }

    public byte Status { get; set; }
}
