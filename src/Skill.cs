/*
 * Skill entry for one user within one project, with Budget and Consumed amounts, an optional
 * approver id, and the tasks that point to it through Task.IdSkill.
 */
using System;
using System.Collections.Generic;

namespace DataAccess;

public partial class Skill
{
    public long Id { get; set; }

    public long IdAppUser { get; set; }

    public string Subject { get; set; }

    public long Budget { get; set; }

    public long Consumed { get; set; }

    public long? ApprovedBy { get; set; }

    public bool IsTransfer { get; set; }

    public bool Enabled { get; set; }

    public DateTimeOffset CreationDate { get; set; }

    public long IdProject { get; set; }

    public virtual AppUser IdAppUserNavigation { get; set; }

    public virtual Project IdProjectNavigation { get; set; }

    /// <summary>
    /// Holds the tasks whose IdSkill equals this Id.
    /// </summary>
    public virtual ICollection<Task> Tasks { get; set; } = new List<Task>();
}
