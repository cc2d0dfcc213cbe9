/// <summary>
/// Countdown polled each frame: isTimerLimitReached subtracts deltaTime scaled by
/// Global.TIME_SCALE, and on reaching zero resets to timeLimit, counts the firing and returns true;
/// isStart makes the first poll fire.
/// </summary>
public class Timer{
	
	float timeLimit;
	float time;
	int count;

	public Timer(float timeLimit):this(timeLimit,false){}

	public Timer(float timeLimit,bool isStart){
		this.timeLimit = timeLimit;
		if (isStart) {
			time = 0;
		}else {
			time = timeLimit;
		}
		count = 0;
	}

	public bool isTimerLimitReached(){
		time -= Global.TIME_SCALE * UnityEngine.Time.deltaTime;
		if (time <= 0) {
			time = timeLimit;
			count++;
			return true;
		}
		return false;
	}
	
	public int GetCount(){
		return count;
	}
}
