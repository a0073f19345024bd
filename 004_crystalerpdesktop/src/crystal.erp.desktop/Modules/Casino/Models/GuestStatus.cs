/*
 * Display data for a guest status badge: label, background brush and a foreground that defaults to
 * white.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace crystal.erp.desktop.Modules.Casino.Models;

public class GuestStatus
{
    public string Status { get; set; } = default!;
    public Brush StatusBackground { get; set; } = default!;

    public Brush StatusForeground { get; set; } = Brushes.White;
}
