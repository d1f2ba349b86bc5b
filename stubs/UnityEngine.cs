// Stand-in for the Unity engine: the base classes that the game's scripts derive from, and
// GameObject for PageView's pages, whose SetActive writes a line instead of drawing anything.
using System;

namespace UnityEngine
{
	public class Object
	{
	}

	public class MonoBehaviour : Object
	{
	}

	public class GameObject : Object
	{
		public string name;

		public GameObject(string name)
		{
			this.name = name;
		}

		public bool activeSelf { get; private set; }

		public void SetActive(bool value)
		{
			activeSelf = value;
			Console.WriteLine(name + " active " + value);
		}
	}
}
