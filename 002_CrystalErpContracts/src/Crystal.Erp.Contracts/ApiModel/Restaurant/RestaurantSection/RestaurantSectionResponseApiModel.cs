namespace Crystal.Erp.Contracts.ApiModel.Restaurant.RestaurantSection
{
    /// <summary>
    /// Response shape for a restaurant section. BusinessSectionId is the key, and Name and Title
    /// are kept as separate strings.
    /// </summary>
    public class RestaurantSectionResponseApiModel
    {
        public long BusinessSectionId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
    }
}
