// Uses the DataAccess library as a back end would: sets up the empty database named by the
// connection string in args[0], stores a little of everything, then prints the task list and the
// monthly statistics.
using System;
using System.Linq;
using DataAccess;
using Microsoft.EntityFrameworkCore;

// Fixed UTC start, so every date below, including the holiday a week later, falls in March 2026
// like the stored stat row.
var day = new DateTimeOffset(2026, 3, 2, 8, 0, 0, TimeSpan.Zero);
using var db = new AppDbContext(new DbContextOptionsBuilder<AppDbContext>().UseNpgsql(args[0]).Options);
// Must run before any insert: the tables and views the context maps come from this script.
db.Database.ExecuteSqlRaw(Helper.GetScript());

var department = new Department { Name = "Lab" };
var manager = new AppUser { UserId = "ada", FullName = "Ada", IdDepartmentNavigation = department, StartDate = day };
var user = new AppUser { UserId = "bob", FullName = "Bob", IdDepartmentNavigation = department, StartDate = day, IdAppUserManagerNavigation = manager };
var project = new Project { Name = "Bridge", IsEnabled = true, AdminNavigation = manager };
var skill = new Skill { IdAppUserNavigation = user, IdProjectNavigation = project, Subject = "Welding", Budget = 40, Enabled = true, CreationDate = day };
var leave = new Leave { IdAppUserNavigation = user, ApprovedByNavigation = manager, Start = day.AddDays(1), Finish = day.AddDays(3), TaskGuid = Guid.NewGuid(), SubmissionDate = day };
leave.LeaveTasks.Add(new LeaveTask { Start = day.AddDays(1), Duration = 8 });
leave.LeaveTasks.Add(new LeaveTask { Start = day.AddDays(2), Duration = 4 });
// No IdAppUser makes this a public leave, which the task list shows once for each user rather than
// once.
var holiday = new Leave { Memo = "Public holiday", Start = day.AddDays(7), Finish = day.AddDays(8), TaskGuid = Guid.NewGuid(), SubmissionDate = day };
holiday.LeaveTasks.Add(new LeaveTask { Start = day.AddDays(7), Duration = 8 });
// Only the roots are added. The department, users, project and skill are reached through
// navigations, and SaveChanges inserts them first in foreign key order.
db.AddRange(leave, holiday,
    new Task { IdAppUserNavigation = user, ApprovedByNavigation = manager, IdProjectNavigation = project, IdSkillNavigation = skill, TaskGuid = Guid.NewGuid(), Start = day, Duration = 6, ApprovedDuration = 6, SubmissionDate = day },
    new Stat { IdAppUserNavigation = user, IdProjectNavigation = project, Year = 2026, Month = 3, ApprovedWorkHours = 6, ApprovedLeaveHours = 12 });
db.SaveChanges();

// Several rows share a start, such as a public slice repeated per user, so ThenBy is needed for a
// stable order.
foreach (var t in db.AllTaskViewWithNames.OrderBy(t => t.Start).ThenBy(t => t.TaskUserName))
    Console.WriteLine($"task {t.Start:yyyy-MM-dd} {t.TaskUserName}: {t.ProjectName ?? t.Memo ?? "leave"}, {t.Duration} h, approved by {t.ApprovedByUserName ?? "-"}");
// A user can have both a stored row and a public-leave row for the same month, and
// PublicLeaveHours orders those two.
foreach (var s in db.AllStatViews.OrderBy(s => s.FullName).ThenBy(s => s.PublicLeaveHours))
    Console.WriteLine($"stat {s.Year}-{s.Month:00} {s.FullName} ({s.DepartmentName}) {s.ProjectName ?? "-"}: work {s.ApprovedWorkHours} h, leave {s.ApprovedLeaveHours} h, public leave {s.PublicLeaveHours} h");
