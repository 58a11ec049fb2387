/*
 * Wraps FairyGUI's shared Timers instance. Each call returns without effect when
 * CommonConfig.DataHandlerCanUseTimer is false.
 */
using FairyGUI;

public sealed class TimerManager : SingletonData<TimerManager>
{
	protected override void OnInit() { /*do nothing*/ }

	public void Add(float interval, int repeat, TimerCallback callback)
	{
		//判斷是否支援Timers
		if (!CommonConfig.DataHandlerCanUseTimer)
			return;

		Timers.inst.Add(interval, repeat, callback);
	}

	public void AddUpdate(TimerCallback callback)
	{
		//判斷是否支援Timers
		if (!CommonConfig.DataHandlerCanUseTimer)
			return;

		Timers.inst.AddUpdate(callback);
	}

	public void Remove(TimerCallback callback)
	{
		//判斷是否支援Timers
		if (!CommonConfig.DataHandlerCanUseTimer)
			return;

		Timers.inst.Remove(callback);
	}
}
