/*
 * Maps a raw guest status string to a GuestStatus that holds a display label and a background
 * brush; GuestViewModel calls it each time its GuestStatus property is read.
 */
using crystal.erp.desktop.Modules.Casino.Models;

using System;
using System.Windows;
using System.Windows.Media;

namespace crystal.erp.desktop.Modules.Casino.Helpers;

public static class GuestStatusHelper
{
    public static GuestStatus GetGuestStatus(string status)
    {
        var guestStatus = new GuestStatus();

        // Matching ignores case, so "BANNED" and "banned" both give "Banned". A null status stays
        // null through ?. and falls to the Unknown/black default.
        switch (status?.ToLowerInvariant())
        {

            case "verified":
                guestStatus.Status = "Verified";
                // Verified takes its brush from the application resource "Secondary" rather than a
                // fixed colour.
                guestStatus.StatusBackground = (Brush)Application.Current.Resources["Secondary"];
                break;
            case "pending":
                guestStatus.Status = "Pending";
                guestStatus.StatusBackground = Brushes.Coral;
                break;
            case "banned":
                guestStatus.Status = "Banned";
                guestStatus.StatusBackground = Brushes.Red;
                break;
            default:
                guestStatus.Status = "Unknown";
                guestStatus.StatusBackground = Brushes.Black;
                break;
        }

        return guestStatus;
    }
}
