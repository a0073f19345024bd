using Crystal.Erp.Contracts.ApiModel.Common;
using Crystal.Erp.Contracts.EndPoints;

namespace crystal.erp.desktop.Helpers
{
  public static class CompanyHelper
  {
    // The company details printed on bills and cards; null when the server does not give them.
    public static async Task<CompanyResponseApiModel> GetCompanyDetailAsync()
    {
      var response = await ApiHelper.ApiClient.GetAsync<CompanyResponseApiModel>(SharedApiEndpoints.CompanyBaseEndPoint);
      return response.IsSuccess ? response.Result : null;
    }
  }
}
