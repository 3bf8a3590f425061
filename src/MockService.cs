/*
 * Only forwards URL, user ID and password to the base constructor.
 */
using UnityEngine;

public class MockService : TyrantMobileService
{
    public MockService(string url, string userID, string password) : base(url, userID, password)
    {

    }
}
