// Part of the Emgu.CV stand-in: starts Debian's ffmpeg and ffprobe.
using System;
using System.Diagnostics;

namespace Emgu.CV.Util
{
    public static class FFmpeg
    {
        static string _encoders;

        public static string Quote(string path)
        {
            return "\"" + path.Replace("\\", "/").Replace("\"", "\\\"") + "\"";
        }

        public static Process Start(string program, string arguments, bool input)
        {
            var info = new ProcessStartInfo(program, "-hide_banner " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = input,
                RedirectStandardOutput = !input,
                CreateNoWindow = true,
            };
            return Process.Start(info);
        }

        /// <summary>
        /// Runs the program to its end and returns what it printed.
        /// </summary>
        public static string Run(string program, string arguments)
        {
            var info = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public static bool HasEncoder(string name)
        {
            if (_encoders == null) _encoders = Run("ffmpeg", "-hide_banner -encoders");
            return _encoders.Contains(" " + name + " ");
        }

        public static void Kill(Process process)
        {
            try { if (process != null && !process.HasExited) process.Kill(); } catch (Exception) { }
        }
    }
}
