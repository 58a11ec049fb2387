public delegate void OnEventUnlockUpdate();
public delegate void OnEvenUnlockOver();
public delegate void OnEventRefreshUpdate();
public delegate void OnEventRefreshOver();
public delegate void OnEventStatusChange();
/// <summary>
/// Event-task handlers get an EventTaskData (plain task handlers, in TaskGroupData.cs, a TaskData).
/// </summary>
public delegate void OnEventTaskAction(EventTaskData taskData);
