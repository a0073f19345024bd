/*
 * Describes a park package with its id, name, description, display position and the services it
 * includes.
 */
namespace Crystal.Erp.Contracts.ApiModel.Park
{
    public class PackageResponseApiModel
    {
        public long PackageId { get; set; }
        public string PackageName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Position is unsigned, so it cannot hold a negative value. PacKageServices has no
        /// initializer and stays null until set.
        /// </summary>
        public ulong Position { get; set; }
        public IList<PackageServiceResponseApiModel> PacKageServices { get; set; }
    }
}
