// Stand-in for the maker's host framework (the IDE "SmartFrameWork" and its script runner), which is not to be had.
// Plain members only, so the plug-in's code runs outside the IDE.
using System;

/// <summary>Marker interface of every script service the host's script runner hands to scripts.</summary>
public interface IService
{
}

namespace SmartFrameWork
{
    /// <summary>The IDE's output pane: here standard output.</summary>
    public static class Console
    {
        public static void WriteLine(string msg, string category)
        {
            System.Console.WriteLine(string.IsNullOrEmpty(category) ? msg : "[" + category + "] " + msg);
        }
    }

    /// <summary>The IDE application; Exited turns true when it shuts down.</summary>
    public static class Application
    {
        public static bool Exited { get; set; }
    }

    /// <summary>Display name of a property in the IDE's property grid.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class TextAttribute : Attribute
    {
        public TextAttribute(string text) { }
    }

    /// <summary>Category of a property in the IDE's property grid.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GroupAttribute : Attribute
    {
        public GroupAttribute(string group) { }
    }
}

namespace SmartFrameWork.Helper
{
    public static class bytes2IntHelper
    {
        /// <summary>Each byte becomes one int.</summary>
        public static int[] BytesArray2IntArray(byte[] bytes)
        {
            int[] result = new int[bytes.Length];
            for (int i = 0; i < bytes.Length; i++)
            {
                result[i] = bytes[i];
            }
            return result;
        }
    }
}

namespace CommonFunc
{
    /// <summary>Colour helpers: a colour as decimal "RRRGGGBBB", as ColorExt.ToColor reads it back.</summary>
    public static class Tool
    {
        public static string GetRGBfromColor(string r, string g, string b)
        {
            return Convert.ToByte(r, 16).ToString("000") + Convert.ToByte(g, 16).ToString("000") + Convert.ToByte(b, 16).ToString("000");
        }

        public static System.Drawing.Color ToColor(byte r, byte g, byte b)
        {
            return System.Drawing.Color.FromArgb(r, g, b);
        }
    }
}
