using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml.Linq;
using BelveNex.Host;
using BelveNex.Plugins;
using BelveNex.Plugins.Multimedia.Actions;
using Xunit;

namespace Tests
{
	/// <summary>The play-audio and CD player jobs, on the stand-in sound output and CD drive.</summary>
	public class MultimediaTests
	{
		readonly TaskPlayer player = new TaskPlayer(new[] { typeof(MultimediaAction).Assembly });

		public MultimediaTests()
		{
			player.Context.Output = line => { };
		}

		void Run(string activity, string parameters)
		{
			player.Play(new AmlParam(XElement.Parse("<AMMULTIMEDIA ACTIVITY='" + activity + "' " + parameters + " />")));
		}

		static string Status(string what)
		{
			StringBuilder answer = new StringBuilder(128);
			Winmm.NativeMethods.mciSendString("status " + what, answer, answer.Capacity, IntPtr.Zero);
			return answer.ToString();
		}

		static Enum Fails(Action step)
		{
			return Assert.Throws<ActivityException>(step).Error;
		}

		[Fact]
		public void AudioFilesPlayAndOthersFail()
		{
			string folder = Path.Combine(Path.GetTempPath(), "audio" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(folder);
			File.WriteAllBytes(Path.Combine(folder, "tone.wav"), Encoding.ASCII.GetBytes("RIFF\0\0\0\0WAVEfmt "));
			File.WriteAllText(Path.Combine(folder, "notes.txt"), "not audio");
			Run("play_audio", "File='" + Path.Combine(folder, "tone.wav") + "'");
			Assert.Equal("playing", Status("audio mode"));
			Assert.Equal(MultimediaError.FileNotExist, Fails(() => Run("play_audio", "File='" + Path.Combine(folder, "none.wav") + "'")));
			Assert.Equal(MultimediaError.FileNotExist, Fails(() => Run("play_audio", "File='" + Path.Combine(folder, "notes.txt") + "'")));
		}

		[Fact]
		public void CDPlaysPausesResumesAndStops()
		{
			Run("cd_player", "Action='open'");
			Assert.Equal(MultimediaError.DeviceFailed, Fails(() => Run("cd_player", "Action='play'")));
			Run("cd_player", "Action='close'");
			Run("cd_player", "Action='playtrack' Track='3'");
			Assert.Equal("3", Status("cd current track"));
			Run("cd_player", "DriveLetter='D:' Action='pause'");
			Assert.Equal("paused", Status("cd mode"));
			Run("cd_player", "Action='resume'");
			Assert.Equal("playing", Status("cd mode"));
			Run("cd_player", "Action='stop'");
			Assert.Equal("stopped", Status("cd mode"));
			Assert.Equal(MultimediaError.DeviceFailed, Fails(() => Run("cd_player", "Action='playtrack' Track='9'")));
			Assert.Equal(MultimediaError.DeviceFailed, Fails(() => Run("cd_player", "DriveLetter='Z:' Action='play'")));
			Assert.Throws<SyntaxException>(() => Run("cd_player", "Action='eject'"));
		}

		[Fact]
		public void NextAndPreviousStayOnTheDisc()
		{
			Run("cd_player", "Action='playtrack' Track='4'");
			Run("cd_player", "Action='next'");
			Assert.Equal("4", Status("cd current track"));
			Run("cd_player", "Action='previous'");
			Assert.Equal("3", Status("cd current track"));
			Run("cd_player", "Action='playtrack' Track='1'");
			Run("cd_player", "Action='previous'");
			Assert.Equal("1", Status("cd current track"));
			Run("cd_player", "Action='next'");
			Assert.Equal("2", Status("cd current track"));
			Run("cd_player", "Action='stop'");
		}

		[Fact]
		public void WaitLastsUntilTheDiscStops()
		{
			Stopwatch clock = Stopwatch.StartNew();
			Run("cd_player", "Action='playtrack' Track='4' Wait='yes'");
			Assert.True(clock.Elapsed >= TimeSpan.FromSeconds(0.9));
			Assert.Equal("stopped", Status("cd mode"));
		}
	}
}
