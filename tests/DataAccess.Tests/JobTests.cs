/*
 * xUnit integration tests of the DataAccess mapping against the PostgreSQL database named by the
 * DATAACCESS_TEST_DB environment variable. Open hands each test a context whose schema exists only
 * inside its own transaction. Organisation and Leaves store a fixed graph and clear the change
 * tracker, so the assertions read rows back from the database rather than the objects just added.
 * The tests check table round trips, the pairing of foreign keys to collections, the rows and
 * counts the views produce, and that a dangling project key is refused.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace DataAccess.Tests;

/// <summary>
/// Each test runs the setup script on the empty test database inside a transaction that is never
/// committed, then stores and reads through AppDbContext as a caller does.
/// </summary>
public class JobTests
{
    /// <summary>
    /// A fixed UTC instant. March 2026 is also the month the statistics view groups the leave
    /// slices into.
    /// </summary>
    static readonly DateTimeOffset Day = new(2026, 3, 2, 8, 0, 0, TimeSpan.Zero);

    static AppDbContext Open()
    {
        var db = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>()
            .UseNpgsql(Environment.GetEnvironmentVariable("DATAACCESS_TEST_DB")).Options);
        // The transaction starts before the script runs. PostgreSQL rolls back DDL too, so the
        // tables vanish when the context is disposed without a commit, and tests can't see each
        // other's data.
        db.Database.BeginTransaction();
        db.Database.ExecuteSqlRaw(Helper.GetScript());
        // The caller owns the context and disposes it with using.
        return db;
    }

    /// <summary>
    /// Stores a department with a manager and a report, a project administered by the manager with
    /// a skill of the report, and a task of the report on it approved by the manager.
    /// </summary>
    static Task Organisation(AppDbContext db)
    {
        var department = new Department { Name = "Lab" };
        var boss = new AppUser { UserId = "boss", FullName = "Boss", IdDepartmentNavigation = department, StartDate = Day };
        var worker = new AppUser { UserId = "worker", FullName = "Worker", IdDepartmentNavigation = department, StartDate = Day, IdAppUserManagerNavigation = boss };
        var project = new Project { Name = "Bridge", IsEnabled = true, AdminNavigation = boss };
        // Consumed is above Budget on purpose; the value is stored and read back as given.
        var skill = new Skill { IdAppUserNavigation = worker, IdProjectNavigation = project, Subject = "Welding", Budget = 40, Consumed = 50, IsTransfer = true, Enabled = true, CreationDate = Day };
        // Justification is stored as text here; the task view returns it as the number 7.
        var task = new Task { IdAppUserNavigation = worker, ApprovedByNavigation = boss, IdProjectNavigation = project, IdSkillNavigation = skill, TaskGuid = Guid.NewGuid(), Start = Day, Duration = 3, ApprovedDuration = 2, Justification = "7", NumberOfImages = 1, SubmissionDate = Day };
        // Adding the task alone inserts every object reachable from it.
        db.Add(task);
        db.SaveChanges();
        // Clearing forces later queries to build fresh instances from the database.
        db.ChangeTracker.Clear();
        // SaveChanges has filled the task's foreign keys, which callers use as plain ids.
        return task;
    }

    /// <summary>
    /// Adds a leave of the task's owner, approved by the approver, in two slices of 8 and 4 hours,
    /// and a public leave (no user) in two slices of 6 and 2 hours.
    /// </summary>
    static void Leaves(AppDbContext db, Task task)
    {
        // Keys are used instead of navigations because the cleared tracker no longer knows the
        // stored users, and attaching them again would insert duplicates.
        var own = new Leave { IdAppUser = task.IdAppUser, ApprovedBy = task.ApprovedBy, Start = Day, Finish = Day.AddDays(2), TaskGuid = Guid.NewGuid(), SubmissionDate = Day };
        var common = new Leave { Start = Day, Finish = Day.AddDays(2), TaskGuid = Guid.NewGuid(), SubmissionDate = Day };
        own.LeaveTasks.Add(new LeaveTask { Start = Day, Duration = 8 });
        own.LeaveTasks.Add(new LeaveTask { Start = Day.AddDays(1), Duration = 4 });
        common.LeaveTasks.Add(new LeaveTask { Start = Day, Duration = 6 });
        common.LeaveTasks.Add(new LeaveTask { Start = Day.AddDays(1), Duration = 2 });
        db.AddRange(own, common);
        db.SaveChanges();
        db.ChangeTracker.Clear();
    }

    [Fact]
    public void SetupScriptLetsEveryMappedSetBeQueried()
    {
        Assert.Contains("CREATE TABLE", Helper.GetScript());
        using var db = Open();
        // Only the DbSet properties are generic. Each one is cast through covariant
        // IQueryable<object>, and Assert.Empty runs a query against it, so a table or view the
        // script lacks fails here. Emptiness also shows the script stores no rows in any of them.
        foreach (var set in typeof(AppDbContext).GetProperties().Where(p => p.PropertyType.IsGenericType))
            Assert.Empty((IQueryable<object>)set.GetValue(db));
    }

    [Fact]
    public void OrganisationReadsBackManagerReportsAndLogin()
    {
        using var db = Open();
        Organisation(db);
        // Built without a kind, so DateTimeKind is Unspecified, matching what the column returns.
        var expiry = new DateTime(2026, 12, 1, 17, 30, 0);
        // ExecuteUpdate writes straight to the database and bypasses the tracker, so the login
        // fields change without loading the worker.
        db.AppUsers.Where(u => u.UserId == "worker").ExecuteUpdate(s => s
            .SetProperty(u => u.PasswordHash, "hash").SetProperty(u => u.RefreshToken, "token").SetProperty(u => u.RefreshTokenExpiryTime, expiry));

        var department = db.Departments.Include(d => d.AppUsers).ThenInclude(u => u.InverseIdAppUserManagerNavigation).Single();
        var boss = department.AppUsers.Single(u => u.UserId == "boss");
        // The worker is reached through the boss's reports. Assert.Same holds because one tracked
        // query resolves each row to a single instance.
        var worker = Assert.Single(boss.InverseIdAppUserManagerNavigation);
        Assert.Equal(2, department.AppUsers.Count);
        Assert.Same(boss, worker.IdAppUserManagerNavigation);
        Assert.Null(boss.IdAppUserManager);
        Assert.Equal(("worker", "hash", "token", expiry), (worker.UserId, worker.PasswordHash, worker.RefreshToken, worker.RefreshTokenExpiryTime));
        Assert.Equal(DateTimeKind.Unspecified, worker.RefreshTokenExpiryTime.Value.Kind);
    }

    [Fact]
    public void ProjectReadsBackItsAdminAndHourBudget()
    {
        using var db = Open();
        Organisation(db);

        var project = db.Projects.Include(p => p.AdminNavigation).Include(p => p.Skills).ThenInclude(s => s.IdAppUserNavigation).Single();
        var skill = Assert.Single(project.Skills);
        Assert.Equal("boss", project.AdminNavigation.UserId);
        // Budget and Consumed are long, hence 40L and 50L.
        Assert.Equal(("worker", 40L, 50L, true, true), (skill.IdAppUserNavigation.UserId, skill.Budget, skill.Consumed, skill.IsTransfer, skill.Enabled));
    }

    [Fact]
    public void TaskShowsUnderItsOwnerApartFromItsApprover()
    {
        using var db = Open();
        var stored = Organisation(db);

        // The two Includes load the owned and the approved tasks into separate collections; the
        // dictionary is keyed by UserId.
        var users = db.AppUsers.Include(u => u.TaskIdAppUserNavigations).Include(u => u.TaskApprovedByNavigations).ToDictionary(u => u.UserId);
        var task = Assert.Single(users["worker"].TaskIdAppUserNavigations);
        Assert.Empty(users["worker"].TaskApprovedByNavigations);
        Assert.Empty(users["boss"].TaskIdAppUserNavigations);
        // One task row appears in both users' collections as the same instance.
        Assert.Same(task, Assert.Single(users["boss"].TaskApprovedByNavigations));
        Assert.Equal((stored.TaskGuid, stored.IdProject, stored.IdSkill), (task.TaskGuid, task.IdProject, task.IdSkill));
    }

    [Fact]
    public void LeaveKeepsItsSlicesAndRequesterApartFromApprover()
    {
        using var db = Open();
        var task = Organisation(db);
        Leaves(db, task);
        // The vacation spans seven days and is stored by key alone.
        db.Add(new Vacation { IdAppUser = task.IdAppUser, Start = Day, Finish = Day.AddDays(7) });
        db.SaveChanges();

        var users = db.AppUsers.Include(u => u.LeaveIdAppUserNavigations).ThenInclude(l => l.LeaveTasks).Include(u => u.LeaveApprovedByNavigations).ToDictionary(u => u.UserId);
        var leave = Assert.Single(users["worker"].LeaveIdAppUserNavigations);
        // Order() sorts 8 and 4 into 4, 8, so the check doesn't depend on load order.
        Assert.Equal(new[] { 4L, 8L }, leave.LeaveTasks.Select(t => t.Duration).Order());
        Assert.Same(leave, Assert.Single(users["boss"].LeaveApprovedByNavigations));
        Assert.Empty(users["worker"].LeaveApprovedByNavigations);
        Assert.Empty(users["boss"].LeaveIdAppUserNavigations);
        var vacation = db.Vacations.Include(v => v.IdAppUserNavigation).Single();
        Assert.Equal(("worker", Day.AddDays(7)), (vacation.IdAppUserNavigation.UserId, vacation.Finish));
    }

    [Fact]
    public void StatsKeepOptionalUserAndProject()
    {
        using var db = Open();
        var task = Organisation(db);
        db.AddRange(new Stat { IdAppUser = task.IdAppUser, IdProject = task.IdProject, Year = 2026, Month = 3, ApprovedWorkHours = 2, ApprovedLeaveHours = 8 },
            new Stat { Year = 2026, Month = 4, ApprovedWorkHours = 5 });
        db.SaveChanges();
        db.ChangeTracker.Clear();

        var stats = db.Stats.Include(s => s.IdAppUserNavigation).Include(s => s.IdProjectNavigation).OrderBy(s => s.Month).ToList();
        Assert.Equal(("worker", "Bridge", 8L), (stats[0].IdAppUserNavigation.UserId, stats[0].IdProjectNavigation.Name, stats[0].ApprovedLeaveHours));
        // Null foreign keys leave both navigations null.
        Assert.Equal((null, null, 5L), (stats[1].IdAppUserNavigation, stats[1].IdProjectNavigation, stats[1].ApprovedWorkHours));
    }

    [Fact]
    public void SettingKeepsItsGivenIdBesideLicenceAndVariables()
    {
        using var db = Open();
        db.AddRange(new Setting { Id = 42, TextValue = "mail.example" }, new License { LicKey = "key", LicData = "data", CreationDate = Day },
            new EnvironmentVariable { Type = 3, Value = 9 });
        db.SaveChanges();
        db.ChangeTracker.Clear();

        // Find goes to the database because the tracker was cleared, and the row must carry the
        // given id 42.
        Assert.Equal("mail.example", db.Settings.Find(42).TextValue);
        var license = db.Licenses.Single();
        var variable = db.EnvironmentVariables.Single();
        Assert.Equal(("key", "data", Day), (license.LicKey, license.LicData, license.CreationDate));
        // Type maps to byte, hence the cast.
        Assert.Equal(((byte)3, 9), (variable.Type, variable.Value));
    }

    [Fact]
    public void TaskListsHoldTasksAndLeaveSlicesWithNames()
    {
        using var db = Open();
        var task = Organisation(db);
        Leaves(db, task);
        var boss = task.ApprovedBy.Value;

        var rows = db.AllTaskViewWithNames.ToList();
        var work = Assert.Single(rows, r => r.IdProject != null);
        // IdAppUserManager is the task owner's manager, here the boss.
        Assert.Equal(("Worker", boss, "Boss", "Bridge"), (work.TaskUserName, work.IdAppUserManager, work.ApprovedByUserName, work.ProjectName));
        Assert.Equal((task.IdSkill, 7, 1, 2L), (work.IdSkill, work.Justification, work.NumberOfImages, work.ApprovedDuration));
        var own = rows.Where(r => r.IdProject == null && r.ApprovedBy != null).ToList();
        // The own slices have ApprovedDuration 4 and 8, equal to their durations.
        Assert.Equal(new[] { 4L, 8L }, own.Select(r => r.ApprovedDuration).Order());
        Assert.All(own, r => Assert.Equal(("Worker", "Boss", null), (r.TaskUserName, r.ApprovedByUserName, r.ProjectName)));
        var common = rows.Where(r => r.ApprovedBy == null).ToList();
        Assert.Equal(new[] { "Boss", "Boss", "Worker", "Worker" }, common.Select(r => r.TaskUserName).Order());
        Assert.Equal(new[] { 2L, 2L, 6L, 6L }, common.Select(r => r.Duration).Order());
        // 7 rows = 1 task + 2 slices of the worker's own leave + the 2 public slices once for each
        // of the 2 users (Boss and Worker), as the names 2×Boss, 2×Worker and durations 2, 2, 6, 6
        // show.
        Assert.Equal(7, rows.Count);

        Assert.Equal(rows.Count, db.AllTaskViews.ToList().Count);
        var privateRows = db.PrivateLeaveTaskViews.ToList();
        // The private view holds only the worker's own leave slices: 2 rows.
        Assert.All(privateRows, r => Assert.Equal(task.IdAppUser, r.IdAppUser));
        Assert.Equal(2, privateRows.Count);
        // The public view yields the 4 per-user rows of the public slices.
        Assert.Equal(4, db.PublicLeaveTaskViews.ToList().Count(r => r.ApprovedBy == null && r.IdProject == null));
    }

    [Fact]
    public void MonthlyStatisticsAddNamesAndPublicLeaveHours()
    {
        using var db = Open();
        var task = Organisation(db);
        Leaves(db, task);
        db.AddRange(new Stat { IdAppUser = task.IdAppUser, IdProject = task.IdProject, Year = 2026, Month = 3, ApprovedWorkHours = 2, ApprovedLeaveHours = 12 },
            new Stat { Year = 2026, Month = 4, ApprovedWorkHours = 5 });
        db.SaveChanges();

        var rows = db.AllStatViews.ToList();
        var stored = Assert.Single(rows, r => r.IdProject != null);
        // The stored row has 0 public leave hours. Its 12 leave hours are the stored value, which
        // happens to equal the 8 + 4 hour slices.
        Assert.Equal(("Worker", task.ApprovedBy, "Bridge", "Lab", 2L, 12L, 0L),
            (stored.FullName, stored.IdAppUserManager, stored.ProjectName, stored.DepartmentName, stored.ApprovedWorkHours, stored.ApprovedLeaveHours, stored.PublicLeaveHours));
        var orphan = Assert.Single(rows, r => r.IdAppUser == null);
        // With no user, the view reports department 0 and no department name.
        Assert.Equal((0, null, 5L), (orphan.IdDepartment, orphan.DepartmentName, orphan.ApprovedWorkHours));
        var common = rows.Where(r => r.PublicLeaveHours != 0).OrderBy(r => r.FullName).ToList();
        Assert.Equal(new[] { "Boss", "Worker" }, common.Select(r => r.FullName));
        // Each user gets a separate March row with 8 public hours (6 + 2) and no work or project.
        Assert.All(common, r => Assert.Equal((2026, 3, 8L, "Lab", null, 0L), (r.Year, r.Month, r.PublicLeaveHours, r.DepartmentName, r.ProjectName, r.ApprovedWorkHours)));
        // 4 rows = 2 stored stats + 1 public-leave row for each of the 2 users.
        Assert.Equal(4, rows.Count);

        Assert.Equal(2, db.PrivateStatViews.ToList().Count);
        Assert.Equal(2, db.PublicStatViews.ToList().Count);
    }

    [Fact]
    public void TaskOnMissingProjectIsRefused()
    {
        using var db = Open();
        var task = Organisation(db);
        // IdProject + 1000 names no stored project; approver and skill are left null.
        db.Add(new Task { IdAppUser = task.IdAppUser, IdProject = task.IdProject + 1000, TaskGuid = Guid.NewGuid(), Start = Day, SubmissionDate = Day });
        // The database's foreign key check rejects the insert, and EF Core raises it as
        // DbUpdateException.
        Assert.Throws<DbUpdateException>(() => db.SaveChanges());
    }
}
