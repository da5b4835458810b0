/*
 * Sends account and configuration requests to the server and keeps login state in PlayerPrefs.
 * Each ServerApiService method builds a fresh handler, attaches the caller's success and error
 * callbacks to its events, then sends a request DTO; the two config calls read the stored token
 * from UserService at call time, and SaveConfig also sends the current user configuration.
 * UserService keeps email, token and an IsLoggedIn flag of 1 or 0 under fixed keys, and its
 * getters return "" for keys never written.
 */
using System;

using UnityEngine;
using UnityEngine.Networking;

/**
 * Handles the communication with the server (login, register)
 */
public class ServerApiService {
    public void Register(string email, string password, string deviceId, string platform, string config, Action completeCallback, Action<string> errorCallback)
	{
		// A new handler per call keeps concurrent requests from sharing callbacks; the events are
		// subscribed before Send so they are attached before the request can report back.
		var registerHandler = new RegisterHandler();
		registerHandler.OnComplete += completeCallback;
        registerHandler.OnError += errorCallback;

        registerHandler.Send(new RegisterRequestDTO
		{
			email = email,
            password = password,
			deviceId = deviceId,
			platform = platform,
			config = config
		});
	}

	public void Login(string email, string password, string deviceId, string platform, Action completeCallback, Action<string> errorCallback)
	{
		var loginHandler = new LoginHandler();
		loginHandler.OnComplete += completeCallback;
		loginHandler.OnError += errorCallback;

		loginHandler.Send(new LoginRequestDTO
		{
			email = email,
			password = password,
			deviceId = deviceId,
			platform = platform,
		});
	}

	public void LoadConfig(Action completeCallback, Action<string> errorCallback)
	{
		var loadConfigHandler = new LoadConfigHandler();
		loadConfigHandler.OnComplete += completeCallback;
		loadConfigHandler.OnError += errorCallback;

		// The token is whatever LoginUser last stored, or "" before any login or after LogoutUser.
		loadConfigHandler.Send(new LoadConfigRequestDTO
		{
			token = Injector.Resolve<UserService>().GetToken(),
		});
	}

	public void SaveConfig(Action completeCallback, Action<string> errorCallback)
	{
		var saveConfigHandler = new SaveConfigHandler();
		saveConfigHandler.OnComplete += completeCallback;
		saveConfigHandler.OnError += errorCallback;

		saveConfigHandler.Send(new SaveConfigRequestDTO
		{
			config = Injector.Resolve<ConfigurationService>().GetUserConfiguration(),
			token = Injector.Resolve<UserService>().GetToken(),
		}) ;
	}

	

}
/*
 * Handles the handling of login prompts
 */
public class UserService
{

	/*
	* Check if the user is logged in
	 */
	public bool IsUserLoggedIn()
	{
		// A missing key and a stored 0 after logout both read as logged out.
		return PlayerPrefs.HasKey("IsLoggedIn") && PlayerPrefs.GetInt("IsLoggedIn") == 1;
	}

	/*
	 * Sets the login badge in player prefs
	 */
	public void LoginUser(string email, string token)
	{
		PlayerPrefs.SetString("UserEmail", email);
		PlayerPrefs.SetString("UserToken", token);
		PlayerPrefs.SetInt("IsLoggedIn", 1);
	}

	public void LogoutUser()
	{
		// The email is kept, so GetEmail still returns it after logout, while admin mode is
		// switched off with the session.
		PlayerPrefs.SetString("UserToken", "");
		PlayerPrefs.SetInt("IsLoggedIn", 0);
		UIState.SetAdmin(false);
	}

	public string GetToken()
	{
		if (PlayerPrefs.HasKey("UserToken"))
		{
			return PlayerPrefs.GetString("UserToken");
		}

		return "";
	}

	public string GetEmail()
	{
		if (PlayerPrefs.HasKey("UserEmail"))
		{
			return PlayerPrefs.GetString("UserEmail");
		}

		return "";
	}

}
