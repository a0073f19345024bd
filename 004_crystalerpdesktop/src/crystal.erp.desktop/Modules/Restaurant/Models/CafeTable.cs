/*
 * Describes one cafe table with its seating, group, branch and running order total, and tracks
 * reservation as a status string matched against two constants. The Mark methods write those
 * constants and the Is methods compare against them.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace crystal.erp.desktop.Modules.Restaurant.Models;

public class CafeTable 
{
    public const string ReservationStatusActive = "RESERVED";
    public const string ReservationStatusInactive = "NOTRESERVED";

    public long Id { get; set; }

    public int Position { get; set; }
    public int SeatCount { get; set; }

    public string Name { get; set; }
    public string Remarks { get; set; }
    public string Color { get; set; }
    public string TableType { get; set; }
    public long CafeTableGroupId { get; set; }
    public string ReservationStatus { get; set; }
    public decimal TableOrderTotalAmount { get; set; }
    public long BranchId { get; set; }
    public string BranchName { get; set; }
    /// <summary>
    /// A status that is null or matches neither constant makes both IsReserved and IsVacant return
    /// false.
    /// </summary>
    public bool IsReserved()
    {
        return this.ReservationStatus == ReservationStatusActive;
    }

    public bool IsVacant()
    {
        return this.ReservationStatus == ReservationStatusInactive;
    }

    public void MarkTableAsReserved()
    {
        this.ReservationStatus = ReservationStatusActive;
    }

    public void MarkTableAsNotReserved()
    {
        this.ReservationStatus = ReservationStatusInactive;
    }
}
