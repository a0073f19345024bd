/*
 * Response model that carries only a nationality's id and name.
 */
namespace Crystal.Erp.Contracts.ApiModel{
    public class NationalityResponseApiModel {
            public  long Id { get; set; }
            public  string Name { get; set; }

    }
}
