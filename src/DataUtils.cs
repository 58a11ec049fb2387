using System;

/// <summary>
/// Creates game objects by class name, as the configs name them ("UnitValueConfig",
/// "DisasterSkillValueConfig").
/// </summary>
public sealed class DataUtils : SingletonData<DataUtils>
{
    public T getObject<T>(string className)
    {
        return (T)Activator.CreateInstance(typeof(DataUtils).Assembly.GetType(className, true));
    }
}
