/*
 * Gives status codes as HttpStatusCode values, producing 422 by casting the number to the enum.
 */
using System.Net;

namespace OutlookMailItemTaskPane.Helpers
{
    public static class CustomHttpStatusCode
    {
        public static HttpStatusCode UnprocessableEntity()
        {
            return (HttpStatusCode)422; // Unprocessable Entity
        }

        public static HttpStatusCode InternalServerError()
        {
            return HttpStatusCode.InternalServerError;
        }
    }
}
