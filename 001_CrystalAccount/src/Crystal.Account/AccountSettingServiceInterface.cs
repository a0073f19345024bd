/*
 * Reads and writes string settings addressed by a key and a group.
 */
namespace Crystal.Account;

public interface AccountSettingServiceInterface
{
    Task<string> Get(string key, string group, string defaultValue = "");

    Task Set(string key, string group, string value);
}
