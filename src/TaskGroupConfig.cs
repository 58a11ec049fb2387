/*
 * Builds a task group's config: each "task" entry becomes a TaskConfig keyed by id, and "extra"
 * becomes the TaskExtraConfig for extra rounds.
 */
using System.Collections.Generic;

public class TaskGroupConfig
{
    public Dictionary<int, TaskConfig> tasks { get; private set; }
    public TaskExtraConfig extra { get; private set; }

    public TaskGroupConfig()
    {

    }

    public TaskGroupConfig(Dictionary<string, object> parameters)
    {
        tasks = new Dictionary<int, TaskConfig>();
        foreach (object v in DictionaryConvert.listValue(parameters, "task"))
        {
            TaskConfig tc = new TaskConfig(v.toDictionary());
            // A repeated id replaces the earlier task.
            tasks[tc.id] = tc;
        }
        extra = new TaskExtraConfig(DictionaryConvert.dictionaryValue(parameters, "extra"));
    }
}
