namespace Galrenex.Models.Requests
{
    public class GetNotificationsRequest
    {
        /// <summary>
        /// The service key.
        /// </summary>
        public string Clv { get; set; }

        public string UserId { get; set; }
    }
}
