// Stand-in for the analytics SDK's account API: it keeps the account in memory and writes a line
// for each call instead of reporting it to the analytics server.
using System;
using System.Collections.Generic;

public enum DCAccountType
{
	Anonymous,
	Registered
}

public enum DCGender
{
	Unknown,
	Male,
	Female
}

public class DCAccount
{
	public static string accountId;
	public static string gameServer;
	public static DCAccountType accountType;
	public static int level;
	public static DCGender gender;
	public static int age;
	public static readonly List<string> tags = new List<string>();

	static void Report(string call, object value)
	{
		Console.WriteLine("DCAccount." + call + " " + value);
	}

	public static void login(string id)
	{
		accountId = id;
		Report("login", id);
	}

	public static void login(string id, string server)
	{
		accountId = id;
		gameServer = server;
		Report("login", id + " " + server);
	}

	public static void logout()
	{
		Report("logout", accountId);
		accountId = null;
		gameServer = null;
	}

	public static string getAccountId()
	{
		return accountId;
	}

	public static void setAccountType(DCAccountType type)
	{
		accountType = type;
		Report("setAccountType", type);
	}

	public static void setLevel(int value)
	{
		level = value;
		Report("setLevel", value);
	}

	public static void setGender(DCGender value)
	{
		gender = value;
		Report("setGender", value);
	}

	public static void setAge(int value)
	{
		age = value;
		Report("setAge", value);
	}

	public static void setGameServer(string server)
	{
		gameServer = server;
		Report("setGameServer", server);
	}

	public static void addTag(string tag, string subTag)
	{
		tags.Add(tag + "/" + subTag);
		Report("addTag", tag + "/" + subTag);
	}

	public static void removeTag(string tag, string subTag)
	{
		tags.Remove(tag + "/" + subTag);
		Report("removeTag", tag + "/" + subTag);
	}
}
