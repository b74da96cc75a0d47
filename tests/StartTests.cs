using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using UnityEngine;

namespace ProgramTests {
	// The start as a player plays it: title -> naming screen -> the town, through the host.
	public class StartTests {
		// the value drawn on a naming-screen row (town name y 136, adventurer 157, gender 178), right of its label at x 27
		static string Row(string show, int y) {
			return Regex.Match(show, @"^(?!27,)\d+," + y + " (.*)$", RegexOptions.Multiline).Groups[1].Value;
		}

		const string OPEN_NAMING = "wait 2\ntap 120 148\nwait 2\nshow\n";

		[Fact]
		public void NewGameFromTheTitleOpensTheNamedTown() {
			string title = Game.Play("wait 2\nshow");
			Assert.Contains("90,146 はじめから", title);
			Assert.Contains("90,166 つづきから", title);

			string[] shows = Game.Play(OPEN_NAMING + "text はじまりの街\ntap 163 137\ntext ユウキ\ntap 163 158\ntap 210 185\nwait 2\nshow\n"
				+ "tap 120 208\nwait 20\nshow").Split("90,34 はじめから\n90,35 はじめから\n");
			Assert.Equal("はじまりの街", Row(shows[2], 136));	// the naming screen took both names and the other gender
			Assert.Equal("ユウキ", Row(shows[2], 157));
			Assert.NotEqual(Row(shows[1], 178), Row(shows[2], 178));
			string town = shows[2].Substring(shows[2].IndexOf("4,0 "));	// then the town: its name, date, money, the first visitor's welcome
			Assert.Contains("4,0 はじまりの街", town);
			Assert.Contains("158,0 1年目 1月 1週", town);
			Assert.Contains("200,12 3,000G", town);
			Assert.Contains("街に初めての冒険者が", town);
			Assert.Contains("ユウキさんがやってきました", town);
		}

		[Fact]
		public void BannedTownNameIsRefused() {
			string[] shows = Game.Play(OPEN_NAMING + "text うんこ村\ntap 163 137\nwait 2\nshow\ntap 120 150\nwait 2\nshow").Split("90,34 はじめから\n90,35 はじめから\n");
			Assert.Contains("不可使用禁用词", shows[2]);
			Assert.DoesNotContain("不可使用禁用词", shows[3]);	// OK closes the dialog, and the name was not taken
			Assert.Equal(Row(shows[1], 136), Row(shows[3], 136));
		}

		[Fact]
		public void ContinueWithoutSaveSaysSo() {
			Assert.Contains("セーブデータがありません", Game.Play("wait 2\ntap 120 168\nwait 2\nshow"));
		}
	}
}
