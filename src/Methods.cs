/*
 * Static helpers: random numbers, interpolation math, in-place shuffles, sound and particle
 * shortcuts, and coroutines started on a caller-given MonoBehaviour. Pause state lives in
 * GAME_TIMESCALE and isPausedVar, is applied to Time.timeScale by pauseGame and resumeGame, and is
 * read by _sync. Player and HUD objects are found by tag once and then cached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Methods {
	
	/// <summary>
	/// 1 while running and 0 while paused; PauseRoutine waits for it to return to 1.
	/// </summary>
	public static float GAME_TIMESCALE = 1;

		public static bool isSoundEnabled = true;
	
	public static bool isPausedVar = false;
	
	/// <summary>
	/// Caches for getPlayer and getHud. A destroyed object compares equal to null in Unity, so the
	/// next call searches again.
	/// </summary>
	static GameObject playerObj;
	static HudScript hudObj;
	
	public static int getRandomNumber(int pRange) {
		return Random.Range(0, pRange);
	}
	
	/// <summary>
	/// Random.Range with ints excludes its upper bound, so the result runs from pMin to pMax-1; for
	/// example, 3 and 6 give 3, 4 or 5.
	/// </summary>
	public static int getRandomNumber(int pMin, int pMax) {
		int range = pMax-pMin;
		int random = Random.Range(0, range);
		return pMin + random;
	}
	
	/// <summary>
	/// Fraction of the way from min to max: min 10, max 20 and current 15 give -5 / -10 = 0.5.
	/// </summary>
	public static float getPercentage(float min, float max, float current) {
		return (min - current) / (min - max);
	}
	
	/// <summary>
	/// a is the step-th root of min/max, and the result is min·a^current; min 2, max 8 and step 2
	/// give a = 0.5, so current 0, 1, 2 yield 2, 1, 0.5.
	/// </summary>
	public static float getIncrementValue( float min, float max, float current, float step ) {
		float a = Mathf.Pow( (min/max), (1.0f/step) );
		return min*Mathf.Pow( a, current ); 
	}
	
	/// <summary>
	/// Fisher–Yates in place: k runs from 0 to n inclusive, so an item may stay put; the array
	/// overloads below work the same way.
	/// </summary>
	public static void Shuffle(List<GameObject> list) {
		System.Random rng = new System.Random();
		
		int n = list.Count;
		while (n > 1) {
			n--;
			int k = rng.Next(n + 1);
			GameObject value = list[k];
			list[k] = list[n];
			list[n] = value;
		}
	}
	
		public static void Shuffle(SPData[] list) {
				System.Random rng = new System.Random();
				
				int n = list.Length;
				while (n > 1) {
						n--;
						int k = rng.Next(n + 1);
						SPData value = list[k];
						list[k] = list[n];
						list[n] = value;
				}
		}
	
		public static void Shuffle(int[] list) {
				System.Random rng = new System.Random();
				
				int n = list.Length;
				while (n > 1) {
						n--;
						int k = rng.Next(n + 1);
						int value = list[k];
						list[k] = list[n];
						list[n] = value;
				}
		}
	
	/// <summary>
	/// Returns null when not paused or when the host object is inactive, so a caller yielding on it
	/// waits at most a frame; otherwise it starts PauseRoutine on onBehaviour.
	/// </summary>
	public static Coroutine _sync(MonoBehaviour onBehaviour) {
		if(GAME_TIMESCALE == 1) {
			return null;
		}
		if(!onBehaviour.gameObject.activeSelf) {
			return null;
		}
		return onBehaviour.StartCoroutine(PauseRoutine());
	}
	
	/// <summary>
	/// Checks at each fixed-update step until GAME_TIMESCALE is back to 1, then waits for the end
	/// of that frame.
	/// </summary>
	public static IEnumerator PauseRoutine() {
		while(GAME_TIMESCALE != 1f) {
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForEndOfFrame();
	}
	
	public static bool isPaused() {
		return isPausedVar;
	}
	
	/// <summary>
	/// Returns the paused flag: true after pauseGame and false after resumeGame; repeated calls
	/// change nothing.
	/// </summary>
	public static bool pauseGame() {
		if(!isPausedVar) {
			isPausedVar = true;
			GAME_TIMESCALE = 0;
			Time.timeScale = GAME_TIMESCALE;
		}
		return isPausedVar;
	}
	
	public static bool resumeGame() {
		if(isPausedVar) {
			isPausedVar = false;
			GAME_TIMESCALE = 1;
			Time.timeScale = GAME_TIMESCALE;
		}
		return isPausedVar;
	}
	
	public static float getAngle(Vector2 destVect,Vector2 startVect) {
		float deltaX = destVect.x - startVect.x;
		float deltaY = destVect.y - startVect.y;
		float aTan = Mathf.Atan2(deltaY, deltaX);		
		return aTan;
	}
	
	public static float Sign(float number) {
		return number < 0 ? -1 : number > 0 ? 1 : 0;
	}
	
	public static void UpdateText(TextMesh txt, string txtStr) {
		txt.text = txtStr;
	}
	
	public static void playSound(AudioSource sound) {
		if(sound == null) {
			return;
		}
			if(isSoundEnabled)
				sound.Play();
	}
	
	public static void stopSound(AudioSource sound) {
		if(sound == null) {
			return;
		}
		sound.Stop();
	}
	
	public static GameObject getPlayer() {
		if(playerObj == null) {
			playerObj = GameObject.FindGameObjectWithTag("Player").gameObject;
		}
		return playerObj;
	}
	
	public static HudScript getHud() {
		if(hudObj == null) {
			hudObj = GameObject.FindGameObjectWithTag("Hud").gameObject.GetComponent<HudScript>();
		}
		return hudObj;   
	}
	
	public static void AnimateText(MonoBehaviour mono, TextMesh txt, int from, int to, float time) {
		mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
	}
	
	public static void AnimateTextRealTime(MonoBehaviour mono, TextMesh txt, int from, int to, float time) {
		mono.StartCoroutine(animateTextCoroutineRealTime(txt, from, to, time));
	}
	
	/// <summary>
	/// Counts linearly in scaled time, showing whole numbers after each yield and finally exactly
	/// to. Equal values only set the final text. For example, 0 to 100 over 2 s rises 50 per
	/// second.
	/// </summary>
	private static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time) {

		float speed = (to - from) / time;
		if(speed > 0) {
			while(from < to) {
				
				from = from + speed * Time.deltaTime;
				
				yield return null;
				txt.text = ((int)from).ToString();
			}
		} else {
			while(from > to) {
				
				from = from + speed * Time.deltaTime;
				
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		txt.text = ((int)to).ToString();
	}
	
	/// <summary>
	/// Same count, but each step uses the change in Time.time since the last frame, so the first
	/// step is 0.
	/// </summary>
	private static IEnumerator animateTextCoroutineRealTime(TextMesh txt, float from, float to, float time) {
		
		float speed = (to - from) / time;
		
		float dT = 0;
		float prevTime = Time.time;
		if(speed > 0) {
			while(from < to) {
				dT = Time.time - prevTime;
				prevTime = Time.time;
				from = from + speed * dT;
				
				yield return null;
				txt.text = ((int)from).ToString();
			}
		} else {
			while(from > to) {
				dT = Time.time - prevTime;
				prevTime = Time.time;
				from = from + speed * dT;
				
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		txt.text = ((int)to).ToString();
	}

	/// <summary>
	/// Builds every non-empty subsequence of val in character order, then sorts by length; for abc
	/// it builds a, ab, b, ac, abc, bc, c. val needs at least one character, since its last one is
	/// read unconditionally.
	/// </summary>
	public static List<string> generateSubset(string val) {
		string str = val;
		
		List<string> subsetArr = new List<string> ();
		for (int i=1; i<str.Length; i++) {
			subsetArr.Add(str[i-1].ToString());
			
			List<string> tempArr = new List<string>();
			for(int j=0; j<subsetArr.Count; j++) {
				string newStr = subsetArr[j] + str[i];
				tempArr.Add(newStr);
			}
			
			subsetArr.AddRange(tempArr);
		}
		subsetArr.Add (str[str.Length-1].ToString());
		subsetArr = SelectionSort (subsetArr);
		return subsetArr;
	}
	
	/// <summary>
	/// Sorts in place by length only and returns the same list; equal-length strings can change
	/// order, so the abc list ends as a, b, c, ac, bc, ab, abc.
	/// </summary>
	public static List<string> SelectionSort(List<string> array) {
		for (int i = 0; i < array.Count - 1; i++) {
			int lowestNumIndex = i;
			for (int j = i+1; j < array.Count; j++) {
				if(array[j].Length < array[lowestNumIndex].Length) 
					lowestNumIndex = j;
			}
			string tmp = array[i];
			array[i] = array[lowestNumIndex];
			array[lowestNumIndex] = tmp;
		}
		return array;
	}

	/// <summary>
	/// True only when each transform's forward is within 5 degrees of pointing at the other.
	/// </summary>
	public static bool isFacing(Transform currentTransform, Transform targetTransform) {
		
		// Make vector pointing at target from myself
		var vectorToTarget = targetTransform.position - currentTransform.position;
		
		// Make vectors pointing in the direction the guard and the target are facing
		var myFacing = currentTransform.forward;
		var enemyFacing = targetTransform.forward;
		
		var angle1 = Vector3.Angle(myFacing, vectorToTarget);
		var angle2 = Vector3.Angle(enemyFacing, -vectorToTarget);
		if(angle1 < 5 && angle2 < 5) {
		 return true;
		}		
		return false;
	}
	
	public static void emitParticles(ParticleEmitter emitter, bool flag) {
		if(emitter != null) {
			emitter.emit = flag;
		}
	}
	
	public static void playParticles(ParticleSystem psys, bool flag) {
		if(psys == null) {
			return;
		}
		if(flag) {
			psys.Play();
		} else {
			psys.Stop();
		}
	}
	
	public static void lookAtTarget(MonoBehaviour mono, GameObject current, GameObject target, float rotationSpeed, bool rotateY) {
		mono.StartCoroutine(lookAtRoutine(current, target, rotationSpeed, rotateY));
	}
	
	/// <summary>
	/// curPos is read once. At each end of frame the object turns a rotationSpeed·deltaTime
	/// fraction toward the target, and rotateY keeps only yaw. The loop runs until stopped or its
	/// host object is deactivated or destroyed.
	/// </summary>
	private static IEnumerator lookAtRoutine(GameObject current, GameObject target, float rotationSpeed, bool rotateY) {
		Vector3 curPos = current.transform.position;
		Vector3 targetPos = target.transform.position;
		
		while(true) {
			
			yield return new WaitForEndOfFrame();
			targetPos = target.transform.position;
			Quaternion rot = Quaternion.LookRotation(targetPos - curPos);
			Vector3 newRotation = rot.eulerAngles;
			if(rotateY) {
				newRotation.x = newRotation.z = 0;
			}
			current.transform.rotation = Quaternion.Slerp(current.transform.rotation, Quaternion.Euler(newRotation), rotationSpeed*Time.deltaTime);
			
		}
	}

	public static bool findEnemyInScene(string enemyName) {
		GameObject[] obj = GameObject.FindGameObjectsWithTag("enemy");
		if(obj.Length == 0)
		   return false;

		for(int i = 0; i < obj.Length; i++) {
			if(obj[i].name.Contains(enemyName))
			   return true;
		}
		return false;
		
	}

}
