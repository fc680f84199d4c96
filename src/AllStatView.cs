/*
 * Row shape for monthly per-user, per-project hour totals, with user, manager, department and
 * project names beside the ids; PrivateStatView and PublicStatView have exactly these properties.
 */
namespace DataAccess;

public partial class AllStatView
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
