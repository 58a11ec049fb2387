public delegate void OnEventUnlockUpdate();
public delegate void OnEvenUnlockOver();
public delegate void OnEventRefreshUpdate();
public delegate void OnEventRefreshOver();
public delegate void OnEventStatusChange();
/// <summary>
/// Event-task handlers get an EventTaskData, and plain task handlers get a TaskData.
/// </summary>
public delegate void OnEventTaskAction(EventTaskData taskData);
public delegate void OnTaskAction(TaskData taskData);
public delegate void OnTaskGroupAction();
