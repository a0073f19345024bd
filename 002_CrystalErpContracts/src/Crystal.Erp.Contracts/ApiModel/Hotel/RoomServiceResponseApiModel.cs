/*
 * Response body for one room service request, naming the guest, room, assignee, category and
 * branch by their numeric keys, with status and type as free strings.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Hotel;

public class RoomServiceEntityResponseApiModel
{
    public long Id { get; set; }
    public long GuestId { get; set; }
    public long RoomId { get; set; }
    /// <summary>
    /// RequestedOnNep and CompletedOnNep are plain strings, so this type neither parses nor checks
    /// their date format.
    /// </summary>
    public string? RequestedOnNep { get; set; }
    /// <summary>
    /// AssignedTo is a non-nullable long, so it holds 0 when it was never set.
    /// </summary>
    public long AssignedTo { get; set; }
    public string? Title { get; set; }
    public string? Description { get; set; }
    public long RoomServiceCategoryId { get; set; }
    public string? Status { get; set; }
    public string? Type { get; set; }
    public long BranchId { get; set; }
    public string? CompletedOnNep { get; set; }
}
