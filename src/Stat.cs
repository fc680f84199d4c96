/*
 * Stored monthly hour totals keyed by user, project, year and month; unlike the stat views, it has
 * no public leave hours and no display names.
 */
namespace DataAccess;

public partial class Stat
{
    public long Id { get; set; }

    public long? IdAppUser { get; set; }

    public long? IdProject { get; set; }

    public int Year { get; set; }

    public int Month { get; set; }

    public long ApprovedWorkHours { get; set; }

    public long ApprovedLeaveHours { get; set; }

    public virtual AppUser IdAppUserNavigation { get; set; }

    public virtual Project IdProjectNavigation { get; set; }
}
