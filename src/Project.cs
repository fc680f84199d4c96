/*
 * Project with an optional admin user and collections of its skills, monthly stats and tasks, each
 * starting as an empty list.
 */
using System.Collections.Generic;

namespace DataAccess;

public partial class Project
{
    public long Id { get; set; }

    public string Name { get; set; }

    public bool IsEnabled { get; set; }

    public long? Admin { get; set; }

    public virtual AppUser AdminNavigation { get; set; }

    public virtual ICollection<Skill> Skills { get; set; } = new List<Skill>();

    public virtual ICollection<Stat> Stats { get; set; } = new List<Stat>();

    public virtual ICollection<Task> Tasks { get; set; } = new List<Task>();
}
