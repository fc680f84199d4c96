/*
 * Entity Framework Core context for the library: one DbSet per table or view, each entity mapped
 * to a singular table name or to a keyless view, and the foreign keys wired between users,
 * departments, projects, skills, tasks, leaves, stats and vacations. The provider and connection
 * come only from the options passed in; the one explicit column type is PostgreSQL's. EF Core
 * builds the model once per context type through OnModelCreating, which ends by calling a partial
 * hook so another part of the class can add configuration.
 */
using Microsoft.EntityFrameworkCore;

namespace DataAccess;

public partial class AppDbContext : DbContext
{
    /// <summary>
    /// Nothing is configured inside the class, so the options must already name a provider and a
    /// connection string.
    /// </summary>
    public AppDbContext(DbContextOptions<AppDbContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// The view-backed sets, here and below, are keyless: their rows are never tracked and can't be
    /// added, updated or saved.
    /// </summary>
    public virtual DbSet<AllStatView> AllStatViews { get; set; }

    public virtual DbSet<AllTaskView> AllTaskViews { get; set; }

    public virtual DbSet<AllTaskViewWithName> AllTaskViewWithNames { get; set; }

    public virtual DbSet<AppUser> AppUsers { get; set; }

    public virtual DbSet<Department> Departments { get; set; }

    public virtual DbSet<EnvironmentVariable> EnvironmentVariables { get; set; }

    public virtual DbSet<Leave> Leaves { get; set; }

    public virtual DbSet<LeaveTask> LeaveTasks { get; set; }

    public virtual DbSet<License> Licenses { get; set; }

    public virtual DbSet<PrivateLeaveTaskView> PrivateLeaveTaskViews { get; set; }

    public virtual DbSet<PrivateStatView> PrivateStatViews { get; set; }

    public virtual DbSet<Project> Projects { get; set; }

    public virtual DbSet<PublicLeaveTaskView> PublicLeaveTaskViews { get; set; }

    public virtual DbSet<PublicStatView> PublicStatViews { get; set; }

    public virtual DbSet<Setting> Settings { get; set; }

    public virtual DbSet<Skill> Skills { get; set; }

    public virtual DbSet<Stat> Stats { get; set; }

    public virtual DbSet<Task> Tasks { get; set; }

    public virtual DbSet<Vacation> Vacations { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<AllStatView>(entity =>
        {
            // HasNoKey is required because these views expose no primary key; ToView marks the
            // object as a view, so migrations leave it alone.
            entity
                .HasNoKey()
                .ToView("AllStatView");
        });

        modelBuilder.Entity<AllTaskView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("AllTaskView");
        });

        modelBuilder.Entity<AllTaskViewWithName>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("AllTaskViewWithName");
        });

        modelBuilder.Entity<AppUser>(entity =>
        {
            // Table names come from ToTable, not from the plural DbSet names.
            entity.ToTable("AppUser");

            // Stored without an offset; values read back have DateTimeKind.Unspecified.
            entity.Property(e => e.RefreshTokenExpiryTime).HasColumnType("timestamp without time zone");

            // Self-reference: IdAppUserManager points at the manager, and
            // InverseIdAppUserManagerNavigation holds that user's direct reports. A user with no
            // manager keeps the key null.
            entity.HasOne(d => d.IdAppUserManagerNavigation).WithMany(p => p.InverseIdAppUserManagerNavigation)
                .HasForeignKey(d => d.IdAppUserManager);

            entity.HasOne(d => d.IdDepartmentNavigation).WithMany(p => p.AppUsers)
                .HasForeignKey(d => d.IdDepartment);
        });

        modelBuilder.Entity<Department>(entity =>
        {
            entity.ToTable("Department");
        });

        modelBuilder.Entity<EnvironmentVariable>(entity =>
        {
            entity.ToTable("EnvironmentVariable");
        });

        modelBuilder.Entity<Leave>(entity =>
        {
            entity.ToTable("Leave");

            // Leave has two links to AppUser, requester and approver. Each is paired with its own
            // collection here; without this EF Core can't tell which collection belongs to which
            // key.
            entity.HasOne(d => d.ApprovedByNavigation).WithMany(p => p.LeaveApprovedByNavigations)
                .HasForeignKey(d => d.ApprovedBy);

            entity.HasOne(d => d.IdAppUserNavigation).WithMany(p => p.LeaveIdAppUserNavigations)
                .HasForeignKey(d => d.IdAppUser);
        });

        modelBuilder.Entity<LeaveTask>(entity =>
        {
            entity.ToTable("LeaveTask");

            // Slices added to Leave.LeaveTasks get their IdLeave when SaveChanges inserts the
            // parent.
            entity.HasOne(d => d.IdLeaveNavigation).WithMany(p => p.LeaveTasks)
                .HasForeignKey(d => d.IdLeave);
        });

        modelBuilder.Entity<License>(entity =>
        {
            entity.ToTable("License");
        });

        modelBuilder.Entity<PrivateLeaveTaskView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("PrivateLeaveTaskView");
        });

        modelBuilder.Entity<PrivateStatView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("PrivateStatView");
        });

        modelBuilder.Entity<Project>(entity =>
        {
            entity.ToTable("Project");

            // AppUser.Projects therefore lists the projects a user administers, not the ones they
            // work on.
            entity.HasOne(d => d.AdminNavigation).WithMany(p => p.Projects)
                .HasForeignKey(d => d.Admin);
        });

        modelBuilder.Entity<PublicLeaveTaskView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("PublicLeaveTaskView");
        });

        modelBuilder.Entity<PublicStatView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("PublicStatView");
        });

        modelBuilder.Entity<Setting>(entity =>
        {
            entity.ToTable("Setting");

            // The caller supplies the id; by convention an integer key would otherwise be
            // generated by the database.
            entity.Property(e => e.Id).ValueGeneratedNever();
        });

        modelBuilder.Entity<Skill>(entity =>
        {
            entity.ToTable("Skill");

            // A skill ties one user to one project, and tasks can point at it through IdSkill.
            entity.HasOne(d => d.IdAppUserNavigation).WithMany(p => p.Skills)
                .HasForeignKey(d => d.IdAppUser);

            entity.HasOne(d => d.IdProjectNavigation).WithMany(p => p.Skills)
                .HasForeignKey(d => d.IdProject);
        });

        modelBuilder.Entity<Stat>(entity =>
        {
            entity.ToTable("Stat");

            // Both links are optional: a Stat can be stored with neither user nor project.
            entity.HasOne(d => d.IdAppUserNavigation).WithMany(p => p.Stats)
                .HasForeignKey(d => d.IdAppUser);

            entity.HasOne(d => d.IdProjectNavigation).WithMany(p => p.Stats)
                .HasForeignKey(d => d.IdProject);
        });

        modelBuilder.Entity<Task>(entity =>
        {
            entity.ToTable("Task");

            // As with Leave, owner and approver are two separate links to AppUser, each with its
            // own collection.
            entity.HasOne(d => d.ApprovedByNavigation).WithMany(p => p.TaskApprovedByNavigations)
                .HasForeignKey(d => d.ApprovedBy);

            entity.HasOne(d => d.IdAppUserNavigation).WithMany(p => p.TaskIdAppUserNavigations)
                .HasForeignKey(d => d.IdAppUser);

            entity.HasOne(d => d.IdProjectNavigation).WithMany(p => p.Tasks)
                .HasForeignKey(d => d.IdProject);

            entity.HasOne(d => d.IdSkillNavigation).WithMany(p => p.Tasks)
                .HasForeignKey(d => d.IdSkill);
        });

        modelBuilder.Entity<Vacation>(entity =>
        {
            entity.ToTable("Vacation");

            // WithMany() with no argument: AppUser has no vacation collection, so vacations are
            // reached only from this side.
            entity.HasOne(d => d.IdAppUserNavigation).WithMany()
                .HasForeignKey(d => d.IdAppUser);
        });

        // Runs last, so configuration in the partial method can override anything set above.
        OnModelCreatingPartial(modelBuilder);
    }

    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
