using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Shared client helpers: logging, number and time text, transform and camera helpers, raycasts,
/// shadows of the role models.
/// </summary>
public static class GameUtils
{
	public const int ONE_DAY_SECOND = 86400;

	private static readonly StringBuilder strBuilder = new StringBuilder();

	/// <summary>The shared builder, emptied on every get; use it at once and do not keep it.</summary>
	public static StringBuilder StrBuilder
	{
		get
		{
			strBuilder.Length = 0;
			return strBuilder;
		}
	}

	#region Log
	public static void Log(object msg)
	{
		Debug.Log(msg);
	}

	public static void LogWarning(object msg)
	{
		Debug.LogWarning(msg);
	}

	public static void LogError(object msg)
	{
		Debug.LogError(msg);
	}

	public static void PrintConnectInfo(string className, string method, string info)
	{
		Debug.Log(string.Format("[{0}.{1}] {2}", className, method, info));
	}

	public static void PrintExceptionConnectInfo(string className, string method, string info)
	{
		Debug.LogError(string.Format("[{0}.{1}] {2}", className, method, info));
	}
	#endregion

	#region Text
	/// <summary>Digits grouped by thousands: 1234567 gives "1,234,567".</summary>
	public static string GetMoneyNum(long num)
	{
		return num.ToString("#,0");
	}

	/// <summary>Shortened with K or M and at most one decimal, cut not rounded: 1500 gives "1.5K", 10000 "10K", 2345678 "2.3M".</summary>
	public static string GetKMNum(long num)
	{
		long abs = num < 0 ? -num : num;
		if (abs < 1000)
			return num.ToString();
		bool isM = abs >= 1000000;
		long tenths = abs / (isM ? 100000 : 100);
		string text = tenths % 10 == 0 ? (tenths / 10).ToString() : (tenths / 10) + "." + (tenths % 10);
		return (num < 0 ? "-" : string.Empty) + text + (isM ? "M" : "K");
	}

	/// <summary>"HH:MM:SS"; hours go past 24. Negative times show as zero.</summary>
	public static string GetTimeHMS(long seconds)
	{
		if (seconds < 0) seconds = 0;
		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
	}

	/// <summary>"MM:SS"; minutes go past 60.</summary>
	public static string GetTimeMS(long seconds)
	{
		if (seconds < 0) seconds = 0;
		return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
	}

	/// <summary>An age such as "2d 3h", "3h 5m" or "5m": the two largest units, at least one minute shown.</summary>
	public static string GetTimeDHM(long seconds)
	{
		if (seconds < 0) seconds = 0;
		long d = seconds / ONE_DAY_SECOND, h = seconds % ONE_DAY_SECOND / 3600, m = seconds % 3600 / 60;
		if (d > 0)
			return string.Format("{0}d {1}h", d, h);
		if (h > 0)
			return string.Format("{0}h {1}m", h, m);
		return string.Format("{0}m", m);
	}

	public static string BytesToString(byte[] bytes)
	{
		return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes);
	}

	public static bool BytesEqual(byte[] a, byte[] b)
	{
		if (a == b) return true;
		if (a == null || b == null || a.Length != b.Length) return false;
		for (int i = 0; i < a.Length; i++)
		{
			if (a[i] != b[i]) return false;
		}
		return true;
	}

	/// <summary>A string key for a byte id: its hex digits, so equal ids give equal keys.</summary>
	public static string GetHashCode(byte[] bytes)
	{
		return bytes == null ? string.Empty : BitConverter.ToString(bytes).Replace("-", string.Empty);
	}

	public static string Replace(string str, string oldValue, string newValue)
	{
		return string.IsNullOrEmpty(str) ? str : str.Replace(oldValue, newValue);
	}

	/// <summary>"RRGGBB" or "RRGGBBAA" hex to a colour.</summary>
	public static Color StringToColor(string hex)
	{
		float r = Convert.ToInt32(hex.Substring(0, 2), 16) / 255f;
		float g = Convert.ToInt32(hex.Substring(2, 2), 16) / 255f;
		float b = Convert.ToInt32(hex.Substring(4, 2), 16) / 255f;
		float a = hex.Length >= 8 ? Convert.ToInt32(hex.Substring(6, 2), 16) / 255f : 1f;
		return new Color(r, g, b, a);
	}

	public static bool IsIP(string ip)
	{
		return !string.IsNullOrEmpty(ip) && Regex.IsMatch(ip, @"^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$");
	}

	public static bool IsWifi()
	{
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
	}
	#endregion

	#region Transform
	/// <summary>Parents tf under parent with a zero local position, no rotation and unit scale.</summary>
	public static void Reset(Transform tf, Transform parent)
	{
		tf.parent = parent;
		Reset(tf);
	}

	/// <summary>Zero local position, no rotation and unit scale, keeping the parent.</summary>
	public static void Reset(Transform tf)
	{
		tf.localPosition = Vector3.zero;
		tf.localRotation = Quaternion.identity;
		tf.localScale = Vector3.one;
	}

	public static void SetLocalPosX(Transform tf, float x)
	{
		Vector3 pos = tf.localPosition;
		pos.x = x;
		tf.localPosition = pos;
	}

	public static void SetLocalPosY(Transform tf, float y)
	{
		Vector3 pos = tf.localPosition;
		pos.y = y;
		tf.localPosition = pos;
	}

	public static void SetPosition(Transform tf, float x, float y, float z)
	{
		if (tf != null)
			tf.position = new Vector3(x, y, z);
	}

	/// <summary>A world point of the scene camera to the world point of the UI camera at the same screen place.</summary>
	public static Vector3 World2UIPosition(Vector3 worldPos)
	{
		Vector3 screen = Global.MainCamera.WorldToScreenPoint(worldPos);
		screen.z = 0;
		Vector3 pos = UIManager.UICamera.ScreenToWorldPoint(screen);
		pos.z = 0;
		return pos;
	}

	/// <summary>Quadratic Bezier point at t between p0 and p2 with control point p1.</summary>
	public static Vector3 GetBezier2Pos(Vector3 p0, Vector3 p1, Vector3 p2, float t)
	{
		float u = 1 - t;
		return u * u * p0 + 2 * u * t * p1 + t * t * p2;
	}

	/// <summary>
	/// Direction index of a move on the ground plane for a sprite with dirNum directions over the
	/// right half turn (index 1 is up, dirNum is down); a move to the left gives the mirrored index
	/// as a negative number.
	/// </summary>
	public static int GetDirection(Vector3 start, Vector3 end, int dirNum)
	{
		float dx = end.x - start.x, dz = end.z - start.z;
		if (dirNum <= 1 || (dx == 0 && dz == 0)) return 1;
		float angle = Mathf.Atan2(Mathf.Abs(dx), dz) * Mathf.Rad2Deg;
		int dir = Mathf.RoundToInt(angle / (180f / (dirNum - 1))) + 1;
		return dx < 0 ? -dir : dir;
	}
	#endregion

	#region Camera
	public static bool GetClickInfo(Camera camera, Vector3 screenPos, out RaycastHit hit, float distance, int layerMask)
	{
		Ray ray = camera.ScreenPointToRay(screenPos);
		return Physics.Raycast(ray, out hit, distance, layerMask);
	}

	/// <summary>The hit point on the collider named colliderName under the screen position.</summary>
	public static bool GetClickPosition(Camera camera, Vector3 screenPos, out Vector3 pos, string colliderName, float distance, int layerMask)
	{
		RaycastHit hit;
		if (GetClickInfo(camera, screenPos, out hit, distance, layerMask) && hit.collider != null && hit.collider.name == colliderName)
		{
			pos = hit.point;
			return true;
		}
		pos = Vector3.zero;
		return false;
	}

	/// <summary>The world point at viewport (x, y) and the given distance in front of the camera.</summary>
	public static void GetCameraViewPoint(ref Vector3 point, Camera camera, float x, float y, float distance)
	{
		point = camera.ScreenToWorldPoint(new Vector3(x * Screen.width, y * Screen.height, distance));
	}

	/// <summary>The four view corners: top left, top right, bottom left, bottom right.</summary>
	public static void GetCameraViewPoint(ref Vector3[] points, Camera camera, float distance)
	{
		if (points == null || points.Length < 4)
			points = new Vector3[4];
		GetCameraViewPoint(ref points[0], camera, 0, 1, distance);
		GetCameraViewPoint(ref points[1], camera, 1, 1, distance);
		GetCameraViewPoint(ref points[2], camera, 0, 0, distance);
		GetCameraViewPoint(ref points[3], camera, 1, 0, distance);
	}
	#endregion

	#region Shader and shadow
	/// <summary>Models from bundles lose their shader link; each material gets the shader of the same name again.</summary>
	public static void ResetShader(GameObject go)
	{
		if (go == null) return;
		Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			Material[] mats = renderers[i].sharedMaterials;
			for (int j = 0; j < mats.Length; j++)
			{
				if (mats[j] != null && mats[j].shader != null)
				{
					Shader shader = Shader.Find(mats[j].shader.name);
					if (shader != null) mats[j].shader = shader;
				}
			}
		}
	}

	/// <summary>Trails are renderers too; their materials get their shaders back the same way.</summary>
	public static void ResetTrailShader(GameObject go)
	{
		ResetShader(go);
	}

	/// <summary>The parts of a unit object's name "role_unitId" (BattleGroupMgr names them so), without the "(Clone)"
	/// suffix: the role as [0], then the id; null for an empty name.</summary>
	public static string[] GetRoleName(string objName)
	{
		if (string.IsNullOrEmpty(objName)) return null;
		return objName.Replace("(Clone)", string.Empty).Trim().Split('_');
	}

	public static void GetIdleShadowResName(string role, ref string shadow, ref string pack)
	{
		shadow = ShadowContan.GetInstance().FindIdleShadow(role);
		pack = ShadowContan.GetInstance().FindIdleShadowPack(role);
	}

	/// <summary>The death shadow is the walking shadow of the shadow table; null when the role has no entry.</summary>
	public static void GetDeadShadowResName(string role, ref string shadow, ref string pack)
	{
		shadow = ShadowContan.GetInstance().FindShadow(role);
		pack = ShadowContan.GetInstance().FindShadowPack(role);
	}

	public static void SetIdleShadow(Transform tf, string role, string shadow, string pack)
	{
		SetShadow(tf, "Model/Tex_Shadow", shadow, pack, ShadowContan.GetInstance().FindIdleShadowShotLayer(role));
	}

	public static void SetDeadShadow(Transform tf, string role, string shadow, string pack)
	{
		SetShadow(tf, "Model/Tex_Shadow_dead", shadow, pack, ShadowContan.GetInstance().FindShadowShotLayer(role));
	}

	private static void SetShadow(Transform tf, string child, string shadow, string pack, string sortLayer)
	{
		Transform shadowTf = tf != null ? tf.Find(child) : null;
		SpriteRenderer sr = shadowTf != null ? shadowTf.GetComponent<SpriteRenderer>() : null;
		if (sr == null || string.IsNullOrEmpty(shadow) || string.IsNullOrEmpty(pack))
			return;
		Sprite sprite = ResourceManager.Instance.GetSprite(pack, shadow);
		if (sprite != null)
			sr.sprite = sprite;
		if (!string.IsNullOrEmpty(sortLayer))
			sr.sortingLayerName = sortLayer;
	}
	#endregion

	/// <summary>A full pass runs the collector; a light one leaves it to the runtime.</summary>
	public static void GC(bool isFull = false)
	{
		if (isFull)
			System.GC.Collect();
	}
}
