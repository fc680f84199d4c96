/*
 * Department with an id, a name and the users assigned to it.
 */
using System.Collections.Generic;

namespace DataAccess;

public partial class Department
{
    public int Id { get; set; }

    public string Name { get; set; }

    public virtual ICollection<AppUser> AppUsers { get; set; } = new List<AppUser>();
}
