// Stand-in for the Unity engine's UnityEngine.Android namespace. There is no device: a permission
// request is only recorded. Unity is not rebuilt; this holds only the members the project's scripts call.
using System.Collections.Generic;

namespace UnityEngine.Android
{
    public static class Permission
    {
        // The permissions asked for, in order.
        public static readonly List<string> requests = new List<string>();

        public static void RequestUserPermission(string permission)
        {
            requests.Add(permission);
        }
    }
}
