/*
 * Runs a darts match between a mouse-driven player and a CPU, counting down from 301 or 501 as
 * chosen on the title screen. Update branches on state every frame. The player's clicks pick a
 * target by raycast and then freeze a horizontal and then a vertical oscillating offset. The CPU
 * instead waits cpuThrowDelay seconds and takes a point from cpuCods with a small random offset.
 * Both paths raycast again at the offset point to read the field's value and multiplier, ThrowDart
 * animates the dart and CheckCurentScore applies the score. ResetThrow readies the next of three
 * darts, ResetDarts passes the turn, and OnGUI draws everything from these shared fields.
 */
using UnityEngine;

/// <summary>
/// Drives one match as a state machine: state -1 menu, 0 waiting for a target, 1 horizontal aim,
/// 2 vertical aim, 3 dart in flight, 4 pause before the turn passes, 5 missed dart falling, 6 game
/// over.
/// </summary>
[System.Serializable]
public class game : UnityEngine.MonoBehaviour {
	/// <summary>
	/// 1 means mouse input drives the throw, 2 means the CPU branch in Update does.
	/// </summary>
	private  int playerTurn ;
	private  int state ;
	/// <summary>
	/// Which of the three darts in the current turn is being thrown, 1 to 3; ResetThrow advances it
	/// and ResetDarts sets it back to 1.
	/// </summary>
	private  int throwNo ;
	/// <summary>
	/// Aim offsets run from 0 to 0.5 with 0.25 as the centre; 0.25 is subtracted before they move
	/// the aimed point.
	/// </summary>
	private  float xOffset ;
	private  float yOffset ;
	private  UnityEngine.GameObject targetPoint ;
	private  UnityEngine.GameObject offsetPoint ;
	/// <summary>
	/// Direction of the aim oscillation, shared by the horizontal and vertical phases and reset to
	/// true whenever a phase starts.
	/// </summary>
	private  bool countUp  = true;
	private  UnityEngine.Transform dsp ;
	private  UnityEngine.GameObject dart ;
	public  float throwSpeed ;
	/// <summary>
	/// Fraction of the flight from dsp to the offset point, 0 to 1; it must be reset to 0 before
	/// each new throw.
	/// </summary>
	private  float throwPos ;
	public  UnityEngine.GameObject[] p1Darts ;
	public  UnityEngine.GameObject[] p2Darts ;
	/// <summary>
	/// Start copies each dart's initial transform into these six, and ResetDarts puts the darts
	/// back from them.
	/// </summary>
	public  UnityEngine.Transform p1d1s ;
	public  UnityEngine.Transform p1d2s ;
	public  UnityEngine.Transform p1d3s ;
	public  UnityEngine.Transform p2d1s ;
	public  UnityEngine.Transform p2d2s ;
	public  UnityEngine.Transform p2d3s ;
	public  float delayTime ;
	private  float delayCounter ;
	/// <summary>
	/// Value of the field under the final aim point, set to 0 when the hit collider is not a
	/// scorefield.
	/// </summary>
	private  int targetScore ;
	public  UnityEngine.GUISkin gSkin ;
	public  UnityEngine.Texture2D playerScoreBoard ;
	public  UnityEngine.Texture2D cpuScoreBoard ;
	public  UnityEngine.Texture2D tempScoreBoard ;
	public  UnityEngine.Texture2D[] playerNum ;
	public  UnityEngine.Texture2D[] tempNum ;
	public  UnityEngine.Texture2D[] cpuNum ;
	private  int playerScore ;
	/// <summary>
	/// Remaining score at the start of the turn; a bust copies it back, and a finished turn
	/// refreshes it.
	/// </summary>
	private  int lastValidPlayerScore ;
	/// <summary>
	/// Sum of the current turn's hits, drawn on the centre board and cleared by ResetDarts.
	/// </summary>
	private  int tempScore ;
	private  int cpuScore ;
	private  int lastValidCPUScore ;
	/// <summary>
	/// Multiplier of the last scored field; CheckCurentScore only allows a finish when it is 2.
	/// </summary>
	private  int fieldMulty ;
	public  UnityEngine.Texture2D hBar ;
	public  UnityEngine.Texture2D vBar ;
	public  UnityEngine.Texture2D hAim ;
	public  UnityEngine.Texture2D vAim ;
	public  float aimVSpeed ;
	public  float aimHSpeed ;
	private  int winner ;
	/// <summary>
	/// Indexed by field number; GetField reads three characters at a time from each string, up to
	/// index 17.
	/// </summary>
	public  string[] cpuCods ;
	private  float fallCounter ;
	private  UnityEngine.Vector3 fallPos ;
	private  UnityEngine.Vector3 fallDartPos ;
	public  float fallSpeed ;
	public  UnityEngine.Vector3 fallRotation ;
	private  float fallRotSpeed ;
	public  UnityEngine.Texture2D title ;
	public  UnityEngine.Texture2D win ;
	public  UnityEngine.Texture2D lose ;
	public  UnityEngine.AudioClip dartHit ;
	public  UnityEngine.AudioClip select ;
	public  UnityEngine.AudioClip dartsOk ;
	public  UnityEngine.AudioClip dartsError ;
	public  UnityEngine.AudioClip winSound ;
	public  UnityEngine.AudioClip loseSound ;
	private  float cpuTimer ;
	public  float cpuThrowDelay ;
	/// <summary>
	/// Starting in state -1 keeps both input branches idle until a menu button in OnGUI sets the
	/// scores.
	/// </summary>
	public void  Awake () {
		state = -1;
	}
	/// <summary>
	/// Needs scene objects named TargetPoint, OffsetPoint and DSP, and at least three darts in each
	/// array.
	/// </summary>
	public void  Start () {
		targetPoint = UnityEngine.GameObject.Find("TargetPoint");
		offsetPoint = UnityEngine.GameObject.Find("OffsetPoint");
		dsp = UnityEngine.GameObject.Find("DSP").transform;
		p1d1s.position = p1Darts[0].transform.position;
		p1d1s.rotation = p1Darts[0].transform.rotation;
		p1d2s.position = p1Darts[1].transform.position;
		p1d2s.rotation = p1Darts[1].transform.rotation;
		p1d3s.position = p1Darts[2].transform.position;
		p1d3s.rotation = p1Darts[2].transform.rotation;
		p2d1s.position = p2Darts[0].transform.position;
		p2d1s.rotation = p2Darts[0].transform.rotation;
		p2d2s.position = p2Darts[1].transform.position;
		p2d2s.rotation = p2Darts[1].transform.rotation;
		p2d3s.position = p2Darts[2].transform.position;
		p2d3s.rotation = p2Darts[2].transform.rotation;
		dart = p1Darts[0];
		dart.transform.position = dsp.position;
		dart.transform.rotation = dsp.rotation;
		throwNo = 1;
		playerTurn = 1;
		lastValidPlayerScore = playerScore;
		lastValidCPUScore = cpuScore;
	}
	public void  Update () {
		// Each mouse release on the player's turn advances one step: pick target, freeze
		// horizontal aim, freeze vertical aim and throw.
		if(playerTurn == 1 && Input.GetMouseButtonUp(0)) {
			if(state == 0) {
				// Only a hit on a scorefield moves on to state 1; other clicks leave state at 0.
				CastARay(Input.mousePosition);
			} else if(state == 1) {
				state = 2;
				yOffset = 0.25f;
				countUp = true;
			} else if(state == 2) {
				var sp = targetPoint.transform.position;
				// Shifting by 0.25 turns the 0 to 0.5 range into -0.25 to 0.25; with target x 1.0
				// and xOffset 0.4, sp.x becomes 1.0 - 0.15 = 0.85.
				xOffset -= 0.25f;
				yOffset -= 0.25f;
				sp.x = sp.x - xOffset;
				sp.y = sp.y - yOffset;
				offsetPoint.transform.position = sp;
				state = 3;
				// Raycasting again at the shifted point scores the field actually under the
				// offset, not the one first clicked.
				var tsp = Camera.main.WorldToScreenPoint(sp);
				var hit = new RaycastHit();
				var ray = Camera.main.ScreenPointToRay(new Vector3(tsp.x,tsp.y,0));
				if (Physics.Raycast(ray, out hit, 100.0f)) {
					var htag = hit.collider.gameObject.tag;
					if(htag == "scorefield") {
						targetScore = hit.collider.gameObject.GetComponent<@field>().fieldValue;
						fieldMulty = hit.collider.gameObject.GetComponent<@field>().multy;
						tempScore += targetScore;
					} else targetScore = 0;
				}
				// The z shift happens after scoring, so it only changes where the dart comes to
				// rest.
				var zoffset = offsetPoint.transform.position.z - 0.025f;
				var newpos = offsetPoint.transform.position;
				newpos.z = zoffset;
				offsetPoint.transform.position = newpos;
			}
		}
		if(playerTurn == 2 && state == 0) {
			// Once the delay has passed, the CPU runs the whole aim-and-score sequence in a single
			// frame.
			if(cpuTimer >= cpuThrowDelay) {
				cpuTimer = 0;
				var fpos = GetCPUField();
				// If this ray misses a scorefield, targetPoint keeps its previous position and the
				// offset is applied around that.
				CastARayCPU(fpos);
				GetCPUOffset();
				var sp = targetPoint.transform.position;
				xOffset -= 0.25f;
				yOffset -= 0.25f;
				sp.x = sp.x - xOffset;
				sp.y = sp.y - yOffset;
				offsetPoint.transform.position = sp;
				var tsp = Camera.main.WorldToScreenPoint(sp);
				RaycastHit hit;
				var ray = Camera.main.ScreenPointToRay(new Vector3(tsp.x,tsp.y,0));
				if (Physics.Raycast(ray, out hit, 100.0f)) {
					var htag = hit.collider.gameObject.tag;
					if(htag == "scorefield") {
						targetScore = hit.collider.gameObject.GetComponent<@field>().fieldValue;
						fieldMulty = hit.collider.gameObject.GetComponent<@field>().multy;
						tempScore += targetScore;
					} else targetScore = 0;
				}
				state = 3;
				var cozoffset = offsetPoint.transform.position.z - 0.025f;
				var conewpos = offsetPoint.transform.position;
				conewpos.z = cozoffset;
				offsetPoint.transform.position = conewpos;
			} else {
				xOffset = 0.25f;
				yOffset = 0.25f;
				cpuTimer += Time.deltaTime;
			}
		}
		// Ping-pong: the value grows by aimHSpeed per second until it reaches 0.5, and the frame
		// after that it is clamped and turned around; with aimHSpeed 1 one sweep takes half a
		// second.
		if(state == 1) {
			if(countUp) {
				if(xOffset < 0.5f) xOffset += aimHSpeed * Time.deltaTime;
				else {
					xOffset = 0.50f;
					countUp = false;
				}
			} else {
				if(xOffset >0f) xOffset -= aimHSpeed * Time.deltaTime;
				else {
					xOffset = 0;
					countUp = true;
				}
			}
		}
		if(state == 2) {
			if(countUp) {
				if(yOffset < 0.5f) yOffset += aimVSpeed * Time.deltaTime;
				else {
					yOffset = 0.50f;
					countUp = false;
				}
			} else {
				if(yOffset >0f) yOffset -= aimVSpeed * Time.deltaTime;
				else {
					yOffset = 0;
					countUp = true;
				}
			}
		}
		if(state == 3) {
			ThrowDart(offsetPoint.transform.position, dart);
		}
		// Holds the darts on the board for delayTime seconds before ResetDarts hands over the
		// turn.
		if(state == 4) {
			if(delayCounter < delayTime) delayCounter += Time.deltaTime;
			else {
				delayCounter = 0;
				ResetDarts();
			}
		}
		if(state == 5) {
			DartFall(fallDartPos, fallPos, dart);
		}
	}
	/// <summary>
	/// Picks the field from remaining cpuScore: above 61 group "t" of 20, above 41 group "d" of 20,
	/// above 21 group "f" of 20, an even remainder takes group "d" of half of it (16 gives field
	/// 8), and an odd one takes field 1 in group "f".
	/// </summary>
	public Vector3 GetCPUField() {
		var cpuOffset = new Vector3();
		var xField = 0.0f;
		var yField = 0.0f;
		if(cpuScore > 61) {
			xField = GetField(20,"t",1);
			yField = GetField(20,"t",2);
		} else if(cpuScore > 41) {
			xField = GetField(20,"d",1);
			yField = GetField(20,"d",2);
		} else if(cpuScore > 21) {
			xField = GetField(20,"f",1);
			yField = GetField(20,"f",2);
		} else
		if(cpuScore%2 == 0) {
			xField = GetField(cpuScore/2,"d",1);
			yField = GetField(cpuScore/2,"d",2);
		} else {
			xField = GetField(1,"f",1);
			yField = GetField(1,"f",2);
		}
		var fXCoord = 0.0f;
		var fYCoord = 0.0f;
		// Coordinates are stored for an 800 by 600 layout and scaled to the screen; xField 400 on
		// a 1600 wide screen gives 400 / 8 * 16 = 800, and y is in Unity screen space, measured
		// from the bottom.
		fXCoord = (xField/8f)*(Screen.width/100f);
		fYCoord = (yField/6f)*(Screen.height/100f);
		cpuOffset = new Vector3(fXCoord,fYCoord,0);
		return cpuOffset;
	}
	/// <summary>
	/// Group b picks a block of six characters (f 0-5, d 6-11, t 12-17) and c 1 takes its first
	/// three, any other c the last three; for example a 20, "d", 2 parses characters 9 to 11 of
	/// cpuCods[20]. An unknown b leaves all three indexes at 0.
	/// </summary>
	public float GetField(int a, string b, int c) {
		int lt = 0;
		int mt = 0;
		int rt = 0;
		string fCod = "";
		var buff="";
		switch(b) {
		case "f":
			if(c==1) {
				lt = 0;
				mt = 1;
				rt = 2;
			} else {
				lt = 3;
				mt = 4;
				rt = 5;
			}
			break;
		case "d":
			if(c==1) {
				lt = 6;
				mt = 7;
				rt = 8;
			} else {
				lt = 9;
				mt = 10;
				rt = 11;
			}
			break;
		case "t":
			if(c==1) {
				lt = 12;
				mt = 13;
				rt = 14;
			} else {
				lt = 15;
				mt = 16;
				rt = 17;
			}
			break;
		}
		fCod = cpuCods[a];
		buff = buff + fCod[lt];
		buff = buff + fCod[mt];
		buff = buff + fCod[rt];
		var ret = UnityScript.Lang.UnityBuiltins.parseInt(buff);
		return ret;
	}
	public void GetCPUOffset() {
		// After the 0.25 shift in Update this leaves a deviation of at most 0.03 in each axis.
		xOffset = Random.Range (0.22f, 0.28f);
		yOffset = Random.Range (0.22f, 0.28f);
	}
	/// <summary>
	/// Sets the target and starts horizontal aim from the centre only when the hit is a scorefield
	/// within 100 units.
	/// </summary>
	public void CastARay(Vector3 a) {
		var hit = new RaycastHit();
		var ray = Camera.main.ScreenPointToRay(a);
		if (Physics.Raycast(ray, out hit, 100.0f)) {
			if(hit.collider.gameObject.tag == "scorefield") {
				targetPoint.transform.position = hit.point;
				state = 1;
				xOffset = 0.25f;
				countUp = true;
			}
		}
	}
	/// <summary>
	/// Leaves state alone; Update sets state 3 whether or not this ray hit.
	/// </summary>
	public void CastARayCPU(Vector3 a) {
		var hit = new RaycastHit();
		var ray = Camera.main.ScreenPointToRay(a);
		if (Physics.Raycast(ray, out hit, 100.0f)) {
			if(hit.collider.gameObject.tag == "scorefield") targetPoint.transform.position = hit.point;
		}
	}
	public void ThrowDart(Vector3 t, GameObject o) {
		// With throwSpeed 2 the flight takes half a second; LookAt keeps the dart pointing at the
		// landing point.
		if(throwPos < 1.0f) {
			throwPos += throwSpeed * Time.deltaTime;
			o.transform.position = Vector3.Lerp (dsp.position, offsetPoint.transform.position, throwPos);
			o.transform.LookAt(offsetPoint.transform.position);
		} else {
			PlaySound(dartHit);
			o.transform.position = offsetPoint.transform.position;
			var cas = CheckCurentScore();
			// Result 1 means the score was accepted. The third dart ends the turn and commits the
			// last valid scores, and a dart worth 0 first plays the fall animation in state 5.
			if(cas == 1) {
				if(throwNo == 3) {
					if(targetScore == 0) {
						// The fall starts 0.3 behind the landing point in z and ends 2.5 lower and
						// 0.5 further along z.
						fallPos = o.transform.position;
						fallPos.y -= 2.5f;
						fallPos.z += 0.5f;
						fallDartPos = o.transform.position;
						fallDartPos.z += 0.3f;
						lastValidCPUScore = cpuScore;
						lastValidPlayerScore = playerScore;
						state = 5;
					} else {
						state = 4;
						lastValidCPUScore = cpuScore;
						lastValidPlayerScore = playerScore;
						PlaySound(dartsOk);
					}
				} else {
					if(targetScore == 0) {
						fallPos = o.transform.position;
						fallPos.y -= 2.5f;
						fallPos.z += 0.5f;
						fallDartPos = o.transform.position;
						fallDartPos.z += 0.3f;
						state = 5;
					} else ResetThrow();
				}
			} else if(cas == 2) {
				state = 6;
			} else {
				// A bust skips any darts left in the turn; CheckCurentScore has already restored
				// the score.
				state = 4;
				PlaySound(dartsError);
			}
		}
	}
	/// <summary>
	/// Same lerp pattern as ThrowDart, driven by fallCounter, spinning by fallRotation degrees per
	/// second.
	/// </summary>
	public void DartFall(Vector3 s, Vector3 e, GameObject o) {
		if(fallCounter < 1.0f) {
			fallCounter += fallSpeed * Time.deltaTime;
			o.transform.position = Vector3.Lerp (s, e, fallCounter);
			o.transform.Rotate (fallRotation.x * Time.deltaTime, fallRotation.y * Time.deltaTime, fallRotation.z * Time.deltaTime);
		} else {
			o.transform.position = e;
			fallCounter = 0;
			// After the third dart the turn ends; otherwise the next dart is readied.
			if(throwNo == 3) {
				state = 4;
				PlaySound(dartsOk);
			} else ResetThrow();
		}
	}
	/// <summary>
	/// Puts the next dart of the current player at dsp and re-centres the aim. Case 3 does nothing
	/// because the third dart always goes to state 4 or 5 before this can run.
	/// </summary>
	public void ResetThrow() {
		throwPos = 0;
		countUp = true;
		xOffset = 0.25f;
		yOffset = 0.25f;
		state = 0;
		switch (throwNo) {
		case 1:
		if(playerTurn == 1) {
			dart = p1Darts[1];
			dart.transform.position = dsp.position;
			dart.transform.rotation = dsp.rotation;
		}
		if(playerTurn == 2) {
			dart = p2Darts[1];
			dart.transform.position = dsp.position;
			dart.transform.rotation = dsp.rotation;
		}
			throwNo = 2;
			break;
		case 2:
		if(playerTurn == 1) {
			dart = p1Darts[2];
			dart.transform.position = dsp.position;
			dart.transform.rotation = dsp.rotation;
		}
		if(playerTurn == 2) {
			dart = p2Darts[2];
			dart.transform.position = dsp.position;
			dart.transform.rotation = dsp.rotation;
		}
			throwNo = 3;
			break;
		case 3:
			break;
		}
	}
	/// <summary>
	/// Returns the current player's darts to their saved spots, gives the other player their first
	/// dart at dsp and swaps playerTurn.
	/// </summary>
	public void ResetDarts() {
		if(playerTurn == 1) {
			p1Darts[0].transform.position = p1d1s.position;
			p1Darts[0].transform.rotation = p1d1s.rotation;
			p1Darts[1].transform.position = p1d2s.position;
			p1Darts[1].transform.rotation = p1d2s.rotation;
			p1Darts[2].transform.position = p1d3s.position;
			p1Darts[2].transform.rotation = p1d3s.rotation;
			dart = p2Darts[0];
			dart.transform.position = dsp.position;
			dart.transform.rotation = dsp.rotation;
			throwNo = 1;
			playerTurn = 2;
		} else if(playerTurn == 2) {
			p2Darts[0].transform.position = p2d1s.position;
			p2Darts[0].transform.rotation = p2d1s.rotation;
			p2Darts[1].transform.position = p2d2s.position;
			p2Darts[1].transform.rotation = p2d2s.rotation;
			p2Darts[2].transform.position = p2d3s.position;
			p2Darts[2].transform.rotation = p2d3s.rotation;
			dart = p1Darts[0];
			dart.transform.position = dsp.position;
			dart.transform.rotation = dsp.rotation;
			throwNo = 1;
			playerTurn = 1;
		}
		throwPos = 0;
		state = 0;
		tempScore = 0;
	}
	public void OnGUI() {
		GUI.skin = gSkin;
		// All rectangles below are in an 800 by 600 layout scaled to the real screen.
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 800.0f, Screen.height / 600.0f, 1));
		GUI.DrawTexture(new Rect(30,30,125,101),playerScoreBoard);
		GUI.DrawTexture(new Rect(645,30,125,101),cpuScoreBoard);
		GUI.DrawTexture(new Rect(340,380,117,70),tempScoreBoard);
		// Each score is drawn as hundreds, tens and units digits indexed into texture arrays,
		// which therefore need ten entries.
		var temp = GetScoreNumber(playerScore,1);
		GUI.DrawTexture(new Rect(42,68,31,53),playerNum[temp]);
		temp = GetScoreNumber(playerScore,2);
		GUI.DrawTexture(new Rect(78,68,31,53),playerNum[temp]);
		temp = GetScoreNumber(playerScore,3);
		GUI.DrawTexture(new Rect(114,68,31,53),playerNum[temp]);
		temp = GetScoreNumber(cpuScore,1);
		GUI.DrawTexture(new Rect(657,68,31,53),cpuNum[temp]);
		temp = GetScoreNumber(cpuScore,2);
		GUI.DrawTexture(new Rect(693,68,31,53),cpuNum[temp]);
		temp = GetScoreNumber(cpuScore,3);
		GUI.DrawTexture(new Rect(729,68,31,53),cpuNum[temp]);
		temp = GetScoreNumber(tempScore,1);
		GUI.DrawTexture(new Rect(348,390,31,53),tempNum[temp]);
		temp = GetScoreNumber(tempScore,2);
		GUI.DrawTexture(new Rect(384,390,31,53),tempNum[temp]);
		temp = GetScoreNumber(tempScore,3);
		GUI.DrawTexture(new Rect(419,390,31,53),tempNum[temp]);
		// Aim bars appear only during the player's two aim states.
		if(state >= 1 && state < 3 && playerTurn == 1) {
			GUI.DrawTexture(new Rect(301,425,200,30),hBar);
			GUI.DrawTexture(new Rect(386,300,30,125),vBar);
			// xOffset 0 to 0.5 maps to x 311 to 471, so the centre 0.25 sits at 391; vAim runs
			// from 310 to 410.
			var hAimXPos = 311 + xOffset / 0.5f * 100*1.6f;
			var vAimYPos = 310 + yOffset / 0.5f * 100*1.0f;
			GUI.DrawTexture(new Rect(381,vAimYPos ,40,20),vAim);
			GUI.DrawTexture(new Rect(hAimXPos,420 ,20,40),hAim);
		}
		if(state == -1) {
			GUI.DrawTexture(new Rect(0,0,800,600),title);
			// Both scores and their last valid copies are set together so that an early bust
			// restores the chosen start value.
			if(GUI.Button(new Rect(270,420,275,52),"","301game")) {
				playerScore = 301;
				lastValidPlayerScore = 301;
				cpuScore = 301;
				lastValidCPUScore = 301;
				state = 0;
				PlaySound(select);
			}
			if(GUI.Button(new Rect(270,500,275,52),"","501game")) {
				playerScore = 501;
				lastValidPlayerScore = 501;
				cpuScore = 501;
				lastValidCPUScore = 501;
				state = 0;
				PlaySound(select);
			}
		}
		if(state == 6) {
			if(winner == 1) GUI.DrawTexture(new Rect(193,173,414,81),win);
			if(winner == 2) GUI.DrawTexture(new Rect(180,173,440,78),lose);
			if(GUI.Button(new Rect(247,500,305,46),"","mainmenu")) {
				ResetGame();
			}
		}
	}
	/// <summary>
	/// Subtracts the throw from the remaining score. A remainder of exactly 0 wins only on a double;
	/// any other remainder below 2 is a bust and restores the score from the start of the turn.
	/// </summary>
	public int CheckCurentScore() {
		if(playerTurn == 1) {
			int a = playerScore - targetScore;
			// Any remainder of 2 or more is accepted; 40 minus 38 leaves 2 and stands, while 40
			// minus 39 leaves 1 and busts.
			if(a > 1) {
				playerScore -= targetScore;
				return 1;
			}
			// Past this test a is 0 and fieldMulty is 2, so the branch below is the only way to
			// return 2; a score of 16 hit on a field worth 16 with multy 2 wins.
			if(a < 0 || a == 1 || fieldMulty != 2) {
				playerScore = lastValidPlayerScore;
				return 0;
			}
			if(a == 0) {
				if(fieldMulty == 2) {
					playerScore -= targetScore;
					winner = 1;
					PlaySound(winSound);
					return 2;
				}
				return 0;
			}
		}
		if(playerTurn == 2) {
			int a = cpuScore - targetScore;
			if(a > 1) {
				cpuScore -= targetScore;
				return 1;
			}
			if(a < 0 || a == 1 || fieldMulty != 2) {
				cpuScore = lastValidCPUScore;
				return 0;
			}
			if(a == 0) {
				if(fieldMulty == 2) {
					cpuScore -= targetScore;
					winner = 2;
					PlaySound(loseSound);
					return 2;
				}
				return 0;
			}
		}
		// Reached only when playerTurn is neither 1 nor 2.
		return 0;
	}
	/// <summary>
	/// n 1 gives hundreds, 2 tens and 3 units, so 57 gives 0, 5, 7; a score outside 0 to 999 gives
	/// 0 for every digit.
	/// </summary>
	public int GetScoreNumber(int score, int n) {
		if(score >= 0 && score < 1000) {
			var scr = score.ToString();
			var len = scr.Length;
			var iDigit = 0;
			var dDigit = 0;
			var uDigit = 0;
			switch (len) {
			case 1:
				uDigit = int.Parse(scr[0].ToString());
				dDigit = 0;
				iDigit = 0;
				break;
			case 2:
				uDigit = int.Parse(scr[1].ToString());
				dDigit = int.Parse(scr[0].ToString());
				iDigit = 0;
				break;
			case 3:
				uDigit = int.Parse(scr[2].ToString());
				dDigit = int.Parse(scr[1].ToString());
				iDigit = int.Parse(scr[0].ToString());
				break;
			}
			switch (n) {
			case 1:
				return iDigit;
			case 2:
				return dDigit;
			case 3:
				return uDigit;
			}
		} else return 0;
		return 0;
	}
	/// <summary>
	/// ResetDarts runs twice: the first returns player 1's darts and switches to 2, the second
	/// returns player 2's and switches back, leaving player 1's first dart at dsp. Scores are left
	/// for the menu buttons to set.
	/// </summary>
	public void ResetGame() {
		playerTurn = 1;
		ResetDarts();
		ResetDarts();
		state = -1;
	}
	/// <summary>
	/// Plays through the AudioSource returned by the component's audio property.
	/// </summary>
	public void PlaySound(AudioClip clip) {
		audio.PlayOneShot(clip);
	}
}
