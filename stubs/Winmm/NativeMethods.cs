/*
 * Stand-in for the Windows multimedia API (winmm.dll) and the devices behind it, none of which are
 * on this machine: mciSendString's command strings for a CD drive (D:, the default drive) holding
 * a disc of four one-second tracks, and for playing an audio file. The devices keep their state:
 * the tray, the disc's position while it plays, paused or stopped, and the file that plays. On
 * Windows, a class of the same name importing mciSendString from winmm.dll takes its place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Winmm
{
	public static class NativeMethods
	{
		public const int NoError = 0;
		public const int UnrecognizedCommand = 261;
		public const int Hardware = 262;
		public const int InvalidDeviceName = 263;
		public const int OutOfRange = 264;
		public const int FileNotFound = 275;
		public const int NotAudio = 296;
		public const int DeviceNotOpen = 298;

		/// <summary>The disc's tracks, one second each.</summary>
		public const int Tracks = 4;
		static readonly TimeSpan TrackLength = TimeSpan.FromSeconds(1);

		static readonly object gate = new object();
		static readonly Dictionary<string, string> aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		static bool trayOpen;
		static string discMode = "stopped";
		static TimeSpan discPosition;
		static readonly Stopwatch discClock = new Stopwatch();
		static string audioFile, audioMode = "stopped";

		/// <summary>Runs one command; the answer of a status command goes into returnString.</summary>
		public static int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr callback)
		{
			lock (gate)
			{
				string[] words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length < 2)
					return UnrecognizedCommand;
				if (words[0].Equals("open", StringComparison.OrdinalIgnoreCase))
					return Open(command, words);
				string device;
				if (!aliases.TryGetValue(words[1], out device))
					return DeviceNotOpen;
				string rest = string.Join(" ", words.Skip(2)).ToLowerInvariant();
				if (words[0].Equals("close", StringComparison.OrdinalIgnoreCase))
				{
					aliases.Remove(words[1]);
					if (device == "audio") { audioMode = "stopped"; audioFile = null; }
					return NoError;
				}
				string answer;
				int error = device == "audio" ? Audio(words[0].ToLowerInvariant(), rest, out answer) : Disc(words[0].ToLowerInvariant(), rest, out answer);
				if (returnString != null && answer != null)
				{
					returnString.Clear();
					returnString.Append(answer.Length < returnLength ? answer : answer.Substring(0, returnLength - 1));
				}
				return error;
			}
		}

		/// <summary>open cdaudio|D: [type cdaudio] alias a, or open "file" type mpegvideo alias a.</summary>
		static int Open(string command, string[] words)
		{
			int alias = Array.FindIndex(words, w => w.Equals("alias", StringComparison.OrdinalIgnoreCase));
			if (alias < 0 || alias + 1 >= words.Length)
				return UnrecognizedCommand;
			if (command.Contains("\""))
			{
				string file = command.Split('"')[1];
				if (!File.Exists(file))
					return FileNotFound;
				if (!IsAudio(file))
					return NotAudio;
				audioFile = file;
				audioMode = "stopped";
				aliases[words[alias + 1]] = "audio";
				return NoError;
			}
			if (!words[1].Equals("cdaudio", StringComparison.OrdinalIgnoreCase) && !words[1].Equals("D:", StringComparison.OrdinalIgnoreCase))
				return InvalidDeviceName;
			aliases[words[alias + 1]] = "cd";
			return NoError;
		}

		/// <summary>Whether a file starts as a WAVE, MP3, Ogg or FLAC file does.</summary>
		static bool IsAudio(string file)
		{
			byte[] head = new byte[12];
			using (FileStream stream = File.OpenRead(file))
				stream.Read(head, 0, head.Length);
			string text = Encoding.ASCII.GetString(head);
			return (text.StartsWith("RIFF") && text.Substring(8, 4) == "WAVE") || text.StartsWith("ID3") || text.StartsWith("OggS") || text.StartsWith("fLaC")
				|| (head[0] == 0xFF && (head[1] & 0xE0) == 0xE0);
		}

		static int Audio(string verb, string rest, out string answer)
		{
			answer = null;
			switch (verb)
			{
				case "play": audioMode = "playing"; return NoError;
				case "stop": audioMode = "stopped"; return NoError;
				case "status":
					if (rest != "mode") return UnrecognizedCommand;
					answer = audioMode;
					return NoError;
				default: return UnrecognizedCommand;
			}
		}

		/// <summary>Where the disc is now: a playing disc moves on, and stops at its end.</summary>
		static TimeSpan Position()
		{
			if (discMode == "playing" && discPosition + discClock.Elapsed >= TimeSpan.FromTicks(TrackLength.Ticks * Tracks))
			{
				discPosition = TimeSpan.FromTicks(TrackLength.Ticks * Tracks);
				discMode = "stopped";
				discClock.Reset();
			}
			return discMode == "playing" ? discPosition + discClock.Elapsed : discPosition;
		}

		static int CurrentTrack()
		{
			return Math.Min(Tracks, (int)(Position().Ticks / TrackLength.Ticks) + 1);
		}

		static void Hold()
		{
			discPosition = Position();
			discClock.Reset();
		}

		static int Disc(string verb, string rest, out string answer)
		{
			answer = null;
			if (verb == "set")
			{
				if (rest == "door open") { Hold(); discMode = "stopped"; trayOpen = true; return NoError; }
				if (rest == "door closed") { trayOpen = false; discPosition = TimeSpan.Zero; return NoError; }
				return rest.StartsWith("time format") ? NoError : UnrecognizedCommand;
			}
			if (verb == "status" && rest == "mode")
			{
				Position();
				answer = trayOpen ? "open" : discMode;
				return NoError;
			}
			// Everything else needs the disc, which an open tray doesn't hold.
			if (trayOpen)
				return Hardware;
			switch (verb)
			{
				case "status":
					if (rest == "number of tracks") answer = Tracks.ToString();
					else if (rest == "current track") answer = CurrentTrack().ToString();
					else return UnrecognizedCommand;
					return NoError;
				case "play":
					if (rest.StartsWith("from "))
					{
						int track;
						if (!int.TryParse(rest.Substring(5), out track) || track < 1 || track > Tracks)
							return OutOfRange;
						discPosition = TimeSpan.FromTicks(TrackLength.Ticks * (track - 1));
					}
					else if (Position() >= TimeSpan.FromTicks(TrackLength.Ticks * Tracks))
					{
						discPosition = TimeSpan.Zero;
					}
					discMode = "playing";
					discClock.Restart();
					return NoError;
				case "pause":
					Hold();
					if (discMode == "playing") discMode = "paused";
					return NoError;
				case "resume":
					if (discMode != "paused") return NoError;
					discMode = "playing";
					discClock.Restart();
					return NoError;
				case "stop":
					Hold();
					discMode = "stopped";
					return NoError;
				default:
					return UnrecognizedCommand;
			}
		}
	}
}
