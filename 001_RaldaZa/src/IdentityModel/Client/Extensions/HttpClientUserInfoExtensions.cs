/*
 * Sends a UserInfo request to its address and turns the response body and HTTP status into a
 * UserInfoResponse through PostResponse.ConvertJson.
 */
using IdentityModel.Client;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace IdentityModel.Client.Extensions
{
	public static class HttpClientUserInfoExtensions
	{
		public static UserInfoResponse GetUserInfo(this HttpClient client, UserInfoRequest request, System.Threading.CancellationToken cancellationToken = default)
		{
			// Runs the async call on a thread-pool task and blocks until it ends, so any failure
			// surfaces wrapped in an AggregateException.
			return Task.Run(() => client.GetUserInfoAsync(request, cancellationToken).Result).Result;
		}
		public static async Task<UserInfoResponse> GetUserInfoAsync(this HttpClient client, UserInfoRequest request, System.Threading.CancellationToken cancellationToken = default)
		{
			var response = await client.PostAsync(request.Address, request, cancellationToken);

			var content = await response.Content.ReadAsStringAsync();

			return PostResponse.ConvertJson(content, response.StatusCode, typeof(UserInfoResponse)) as UserInfoResponse;
		}
	}
}
