using System;

/// <summary>
/// A date that JsonUtility can store: its ticks.
/// </summary>
[Serializable]
public struct JsonDateTime
{
   public long value;

   public int Day => new DateTime(value).Day;
}
