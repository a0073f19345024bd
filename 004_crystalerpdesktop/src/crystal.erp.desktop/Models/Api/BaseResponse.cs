/*
 * Holds the message, numeric code and error text of an API reply.
 */
namespace crystal.erp.desktop.Models.Api
{
    public class BaseResponse
    {
        public string Message { get; set; }

        public int Code { get; set; }
        
        public string Errors { get; set; }
    }
}
