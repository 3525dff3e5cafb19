/*
 * Caches Unity AndroidJavaClass wrappers, and the objects read from their static fields, in one
 * dictionary, then forwards instance or static Java calls through them. Classes are keyed by class
 * name and static fields by class name, a dot and field name, so the first lookup of a field also
 * caches its class. Entries live until Clear disposes them.
 */
using System.Collections.Generic;
using UnityEngine;

public class AndroidPlatformTool
{
	public static string curCallClass;

	public static string curCallObject;

	private static AndroidPlatformTool instance;

	/// <summary>
	/// Holds only the latest result of GetAndroidJavaClass; each lookup overwrites it.
	/// </summary>
	private AndroidJavaObject javaClass;

	private AndroidJavaObject javaObject;

	/// <summary>
	/// Each key is filled once and then reused until Clear.
	/// </summary>
	private Dictionary<string, AndroidJavaObject> javaObjectDic = new Dictionary<string, AndroidJavaObject>();

	public static AndroidPlatformTool Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AndroidPlatformTool();
			}
			return instance;
		}
	}

	/// <summary>
	/// On a miss, builds the AndroidJavaClass under the bare class name; later calls with that name
	/// return the same wrapper.
	/// </summary>
	public AndroidJavaObject GetAndroidJavaClass(string className)
	{
		if (!javaObjectDic.ContainsKey(className))
		{
			javaClass = new AndroidJavaClass(className);
			javaObjectDic.Add(className, javaClass);
		}
		else
		{
			javaClass = javaObjectDic[className];
		}
		Debug.Log(className);
		return javaClass;
	}

	public AndroidJavaObject GetAndroidJavaStaticObject(string className, string objName)
	{
		// For class "A" and field "b" the key is "A.b", the same key GetAndroidJavaObject uses.
		if (!javaObjectDic.ContainsKey(className + "." + objName))
		{
			// GetStatic reads the field only on a miss; if the Java field later refers to another
			// object, the cached one is still returned.
			javaObject = GetAndroidJavaClass(className).GetStatic<AndroidJavaObject>(objName);
			javaObjectDic.Add(className + "." + objName, javaObject);
		}
		else
		{
			javaObject = javaObjectDic[className + "." + objName];
		}
		Debug.Log(className + "." + objName);
		return javaObject;
	}

	public AndroidJavaObject GetAndroidJavaObject(string className, string objName)
	{
		if (!javaObjectDic.ContainsKey(className + "." + objName))
		{
			// This reads the same static field as GetAndroidJavaStaticObject and shares its cache
			// key, so for the same names both methods return the same object.
			javaObject = GetAndroidJavaClass(className).GetStatic<AndroidJavaObject>(objName);
			javaObjectDic.Add(className + "." + objName, javaObject);
		}
		else
		{
			javaObject = javaObjectDic[className + "." + objName];
		}
		Debug.Log(className + "." + objName + javaObject);
		return javaObject;
	}

	public void ClassCallStatic(string className, string methodName, params object[] args)
	{
		GetAndroidJavaClass(className).CallStatic(methodName, args);
	}

	public T ClassCallStatic<T>(string className, string methodName, params object[] args)
	{
		return GetAndroidJavaClass(className).CallStatic<T>(methodName, args);
	}

	public void StaticObjectCallStatic(string className, string objName, string methodName, params object[] args)
	{
		GetAndroidJavaStaticObject(className, objName).CallStatic(methodName, args);
	}

	public T StaticObjectCallStatic<T>(string className, string objName, string methodName, params object[] args)
	{
		return GetAndroidJavaStaticObject(className, objName).CallStatic<T>(methodName, args);
	}

	public void StaticObjectCall(string className, string objName, string methodName, params object[] args)
	{
		GetAndroidJavaStaticObject(className, objName).Call(methodName, args);
	}

	public T StaticObjectCall<T>(string className, string objName, string methodName, params object[] args)
	{
		return GetAndroidJavaStaticObject(className, objName).Call<T>(methodName, args);
	}

	public T ObjectCall<T>(string className, string objName, string methodName, params object[] args)
	{
		return GetAndroidJavaObject(className, objName).Call<T>(methodName, args);
	}

	public void ObjectCall(string className, string objName, string methodName, params object[] args)
	{
		// This line is logged before the Java call, so it appears even if the call throws.
		Debug.Log("javacall:" + className + "." + objName + "." + methodName);
		GetAndroidJavaObject(className, objName).Call(methodName, args);
	}

	/// <summary>
	/// Also disposes wrappers already handed to callers, so references kept from the getters must
	/// not be used afterwards; the next getter call creates new ones.
	/// </summary>
	public void Clear()
	{
		foreach (AndroidJavaObject value in javaObjectDic.Values)
		{
			value.Dispose();
		}
		javaObjectDic.Clear();
	}
}
