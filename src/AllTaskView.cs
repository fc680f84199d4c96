/*
 * Flat task row with no navigation properties; compared with Task, IdProject and IdAppUser are
 * nullable, Justification is an int? rather than a string, and NumberOfImages is an int rather
 * than a short.
 */
using System;

namespace DataAccess;

public partial class AllTaskView
{
    public long Id { get; set; }

    public short TaskType { get; set; }

    public long? IdProject { get; set; }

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

    public long? IdSkill { get; set; }

    public bool IsManual { get; set; }

    public byte Status { get; set; }
}
