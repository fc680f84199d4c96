/*
 * Leave request owned by one user and optionally approved by another, running from Start to Finish
 * and split into LeaveTask rows.
 */
using System;
using System.Collections.Generic;

namespace DataAccess;

public partial class Leave
{
    public long Id { get; set; }

    public long? IdAppUser { get; set; }

    public DateTimeOffset Start { get; set; }

    public DateTimeOffset Finish { get; set; }

    public short TaskType { get; set; }

    public Guid TaskGuid { get; set; }

    public string Memo { get; set; }

    public DateTimeOffset SubmissionDate { get; set; }

    /// <summary>
    /// Approver's user id; pairs with ApprovedByNavigation and AppUser.LeaveApprovedByNavigations.
    /// </summary>
    public long? ApprovedBy { get; set; }

    public byte Status { get; set; }

    public virtual AppUser ApprovedByNavigation { get; set; }

    public virtual AppUser IdAppUserNavigation { get; set; }

    public virtual ICollection<LeaveTask> LeaveTasks { get; set; } = new List<LeaveTask>();
}
