/*
 * Stored task for one user and one required project, with an optional skill and approver. The task
 * views mirror its columns but differ in types; for example, Justification is a string here and an
 * int? there.
 */
using System;

namespace DataAccess;

public partial class Task
{
    public long Id { get; set; }

    public short TaskType { get; set; }

    public long IdProject { get; set; }

    public string Memo { get; set; }

    public Guid TaskGuid { get; set; }

    public DateTimeOffset Start { get; set; }

    public long Duration { get; set; }

    public DateTimeOffset? Finish { get; set; }

    public long ApprovedDuration { get; set; }

    public long? ApprovedBy { get; set; }

    public string Justification { get; set; }

    /// <summary>
    /// A short here and an int in the task views, so the count is limited to 32767.
    /// </summary>
    public short NumberOfImages { get; set; }

    public long IdAppUser { get; set; }

    public DateTimeOffset SubmissionDate { get; set; }

    public long? IdSkill { get; set; }

    public bool IsManual { get; set; }

    public byte Status { get; set; }

    public virtual AppUser ApprovedByNavigation { get; set; }

    public virtual AppUser IdAppUserNavigation { get; set; }

    public virtual Project IdProjectNavigation { get; set; }

    public virtual Skill IdSkillNavigation { get; set; }
}
