/*
 * Holds every AllTaskView column plus four resolved values: the task owner's name, that owner's
 * manager id, the approver's name and the project name. A caller can list tasks with these names
 * without loading AppUser or Project entities.
 */
using System;

namespace DataAccess;

public partial class AllTaskViewWithName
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

    public string TaskUserName { get; set; }

    public long? IdAppUserManager { get; set; }

    public string ApprovedByUserName { get; set; }

    public string ProjectName { get; set; }
}
