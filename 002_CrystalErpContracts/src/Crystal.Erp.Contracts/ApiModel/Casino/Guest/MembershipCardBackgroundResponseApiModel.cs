/*
 * Supplies a fixed map from card colour name to front and back image paths under one directory;
 * each instance builds its own dictionary.
 */
namespace Crystal.Erp.Contracts.ApiModel.Casino.Guest;

public class MembershipCardBackgroundResponseApiModel
{
    private const string Directory = "/images/membership-card";
    /// <summary>
    /// Keys use the default case-sensitive comparer, so "red" does not match "Red"; Red and Blue
    /// share the same back image.
    /// </summary>
    public Dictionary<string, MembershipCardImageResponseApiModel> MembershipCardBackgrounds { get; } = new()
    {
        { "Red", new MembershipCardImageResponseApiModel{FrontImage = $"{Directory}/red.jpg", BackImage = $"{Directory}/back.jpg"} },
        { "Blue", new MembershipCardImageResponseApiModel{FrontImage = $"{Directory}/blue.jpg", BackImage = $"{Directory}/back.jpg"} }
    };
}
