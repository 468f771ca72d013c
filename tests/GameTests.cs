using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The jobs through the host as the program joins them: each test builds the scene, feeds commands and reads the
/// screen and sound lines. One class, so that the tests run one after another over the engine's static state.
/// </summary>
public class GameTests {
	// Screen points of segments, as in the README.
	const string T20 = "400 424", D20 = "400 499", S1 = "450 453", D11 = "201 300";
	readonly game g = Host.Build();
	string screen, sound;

	void Send(string command) {
		var lines = Host.Command(g, command).Split('\n');
		screen = lines[0];
		sound = lines[1];
	}

	// The score a side's board shows: p for the player, c for the computer, t for the turn's total.
	string Board(string side) {
		return string.Concat(Regex.Matches(screen, @"\b" + side + @"(\d)@").Select(m => m.Groups[1].Value));
	}

	// Starts a 301 match.
	void Start301() {
		Send("click 400 154");
		Send("wait 0.02");
	}

	// Throws a dart of the player's at a point with both aim bars locked at once, and lets it land.
	void Throw(string point) {
		Send("click " + point);
		Send("click 0 0");
		Send("click 0 0");
		Send("wait 0.6");
	}

	// Throws the player's three darts and waits through the computer's turn.
	void Turn(params string[] points) {
		foreach(var p in points) Throw(p);
		Send("wait 7");
	}

	[Theory]
	[InlineData("400 154", "301")]
	[InlineData("400 74", "501")]
	public void MenuButtonSetsBothScoresAndStartsTheMatch(string button, string score) {
		Send("click 100 154");
		Send("wait 0.02");
		Assert.Contains("title@0,0", screen);
		Assert.Equal("sound: ", sound);
		Send("click " + button);
		Assert.Equal("sound: select", sound);
		Send("wait 0.02");
		Assert.DoesNotContain("title", screen);
		var d = score.Select(c => c.ToString()).ToArray();
		Assert.Contains($"p{d[0]}@42,68 p{d[1]}@78,68 p{d[2]}@114,68 c{d[0]}@657,68 c{d[1]}@693,68 c{d[2]}@729,68 t0@348,390 t0@384,390 t0@419,390", screen);
	}

	[Fact]
	public void PlayerThrowScoresTheSegmentUnderTheOffsetPoint() {
		Start301();
		Send("click 50 50");
		Assert.DoesNotContain("hBar", screen);
		Send("click " + T20);
		Assert.Contains("hBar@301,425", screen);
		// The horizontal bar runs to its end, 0.25 left of the target: treble 5.
		Send("wait 0.5");
		Send("click 0 0");
		Send("click 0 0");
		Send("wait 0.6");
		Assert.Equal("sound: dartHit", sound);
		Assert.Equal("286", Board("p"));
		Assert.Equal("015", Board("t"));
	}

	[Fact]
	public void DartOffTheBoardScoresNothingAndFalls() {
		Start301();
		Send("click " + D11);
		Send("wait 0.5");
		Send("click 0 0");
		Send("click 0 0");
		Send("wait 1.6");
		Assert.Equal("sound: dartHit", sound);
		Assert.Equal("301", Board("p"));
		Assert.True(g.p1Darts[0].transform.position.y < -2.4f);
		Throw(T20);
		Assert.Equal("241", Board("p"));
	}

	[Fact]
	public void TurnPassesToTheComputerAndBack() {
		Start301();
		Throw(T20);
		Throw(T20);
		Throw(T20);
		Assert.Equal("sound: dartHit dartsOk", sound);
		Send("wait 1");
		Assert.Equal(g.p1d1s.position, g.p1Darts[0].transform.position);
		Assert.Equal(g.p1d3s.position, g.p1Darts[2].transform.position);
		Send("wait 6");
		Assert.Equal("sound: dartHit dartHit dartHit dartsOk", sound);
		Assert.Equal(g.p2d1s.position, g.p2Darts[0].transform.position);
		Throw(T20);
		Assert.Equal("061", Board("p"));
	}

	[Fact]
	public void ComputerAimsByItsRemainingScore() {
		Start301();
		// From 301 treble 20 three times; from 121 treble 20, double 20 at 61, single 1 at 21.
		Turn(S1, S1, S1);
		Assert.Equal("121", Board("c"));
		Turn(S1, S1, S1);
		Assert.Equal("020", Board("c"));
	}

	[Theory]
	[InlineData(T20, T20)]
	[InlineData(T20, D20, T20)]
	[InlineData(T20, S1, T20)]
	public void BustEndsTheTurnAndRestoresItsStart(params string[] darts) {
		Start301();
		Turn(T20, T20, T20);
		// From 121 the last dart leaves 1, below 0, or 0 off a double.
		foreach(var p in darts) Throw(p);
		Assert.Equal("sound: dartHit dartsError", sound);
		Assert.Equal("121", Board("p"));
	}

	[Fact]
	public void WinOnADoubleShowsTheWinPicture() {
		Start301();
		Turn(T20, T20, T20);
		Turn(D20, D20, S1);
		Throw(D20);
		Assert.Equal("sound: dartHit winSound", sound);
		Assert.Contains("win@193,173 mainmenu@247,500", screen);
		Assert.Equal("000", Board("p"));
	}

	[Fact]
	public void AfterTheComputerWinsTheMenuStartsANewMatch() {
		Start301();
		Turn(S1, S1, S1);
		Turn(S1, S1, S1);
		Turn(S1, S1, S1);
		Assert.Contains("lose@180,173 mainmenu@247,500", screen);
		Assert.Equal("sound: dartHit loseSound", sound);
		Send("click 400 80");
		Send("wait 0.02");
		Assert.Contains("title@0,0", screen);
		Assert.Equal(g.p2d1s.position, g.p2Darts[0].transform.position);
		Send("click 400 74");
		Send("wait 0.02");
		Assert.Equal("501", Board("p"));
		Throw(T20);
		Assert.Equal("441", Board("p"));
	}

	[Theory]
	[InlineData(7, "007")]
	[InlineData(57, "057")]
	[InlineData(501, "501")]
	[InlineData(1000, "000")]
	public void GetScoreNumberGivesHundredsTensAndOnes(int score, string digits) {
		Assert.Equal(digits, string.Concat(new[] { 1, 2, 3 }.Select(n => g.GetScoreNumber(score, n))));
	}

	[Fact]
	public void GetFieldReadsXOrYOfSingleDoubleAndTreble() {
		g.cpuCods[3] = "123456789012345678";
		var read = new[] { "f", "d", "t" }.SelectMany(b => new[] { g.GetField(3, b, 1), g.GetField(3, b, 2) });
		Assert.Equal(new float[] { 123, 456, 789, 12, 345, 678 }, read);
	}
}
