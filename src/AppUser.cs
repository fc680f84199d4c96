/*
 * User account linked to a department and an optional manager, with collections for direct
 * reports, owned and approved leaves and tasks, administered projects, skills and monthly stats;
 * each collection starts as an empty list, not null.
 */
using System;
using System.Collections.Generic;

namespace DataAccess;

public partial class AppUser
{
    public long Id { get; set; }

    public string UserId { get; set; }

    public string PasswordHash { get; set; }

    public string FullName { get; set; }

    public bool IsSysAdmin { get; set; }

    public bool IsEnabled { get; set; }

    public int IdDepartment { get; set; }

    /// <summary>
    /// Self-reference that pairs with IdAppUserManagerNavigation; the manager's
    /// InverseIdAppUserManagerNavigation holds every user pointing at it.
    /// </summary>
    public long? IdAppUserManager { get; set; }

    public DateTimeOffset StartDate { get; set; }

    public DateTimeOffset? TerminationDate { get; set; }

    public string RefreshToken { get; set; }

    /// <summary>
    /// A DateTime, not a DateTimeOffset like the other dates here, so it carries no offset.
    /// </summary>
    public DateTime? RefreshTokenExpiryTime { get; set; }

    public virtual AppUser IdAppUserManagerNavigation { get; set; }

    public virtual Department IdDepartmentNavigation { get; set; }

    public virtual ICollection<AppUser> InverseIdAppUserManagerNavigation { get; set; } = new List<AppUser>();

    /// <summary>
    /// Leaves this user approved through Leave.ApprovedBy; the next collection holds the leaves the
    /// user owns through Leave.IdAppUser.
    /// </summary>
    public virtual ICollection<Leave> LeaveApprovedByNavigations { get; set; } = new List<Leave>();

    public virtual ICollection<Leave> LeaveIdAppUserNavigations { get; set; } = new List<Leave>();

    public virtual ICollection<Project> Projects { get; set; } = new List<Project>();

    public virtual ICollection<Skill> Skills { get; set; } = new List<Skill>();

    public virtual ICollection<Stat> Stats { get; set; } = new List<Stat>();

    public virtual ICollection<Task> TaskApprovedByNavigations { get; set; } = new List<Task>();

    public virtual ICollection<Task> TaskIdAppUserNavigations { get; set; } = new List<Task>();
}
