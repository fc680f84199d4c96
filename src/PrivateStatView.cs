/*
 * Has the same twelve properties as AllStatView and PublicStatView: one row per user, project,
 * year and month, with approved work hours, approved leave hours and a separate public leave
 * total.
 */
namespace DataAccess;

public partial class PrivateStatView
{
    public string FullName { get; set; }

    public long? IdAppUserManager { get; set; }

    public string ProjectName { get; set; }

    public int IdDepartment { get; set; }

    public string DepartmentName { get; set; }

    public long? IdAppUser { get; set; }

    public long? IdProject { get; set; }

    public int Year { get; set; }

    public int Month { get; set; }

    public long ApprovedWorkHours { get; set; }

    public long ApprovedLeaveHours { get; set; }

    public long PublicLeaveHours { get; set; }
}
