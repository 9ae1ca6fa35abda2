/// <summary>
/// Holds a full tuning set as plain fields. The first fifteen mirror Params: base values plus
/// delta_ and max_ arrays. The rest add level and car names with costs, upgrade cost tables, an
/// interval value and in-app entries.
/// </summary>
public class Parameters
{
  public float motor;
  public float rotate;
  public float tieres;
  public float suspension;
  public float gas;
  public float[] delta_motor;
  public float[] delta_rotate;
  public float[] delta_tieres;
  public float[] delta_suspension;
  public float[] delta_gas;
  public float[] max_motor;
  public float[] max_rotate;
  public float[] max_tieres;
  public float[] max_suspension;
  public float[] max_gas;
  public Level[] levels;
  public Car[] cars;
  public Update[] updates;
  public int interval;
  public int analityc;
  public Inapp[] inapp;
}

public class Inapp
{
  public int count;
  public string price;
}

public class Level
{
  public string name;
  public int cost;
}

public class Car
{
  public string name;
  public int cost;
}

public class Update
{
  /// <summary>
  /// Each Update entry holds its own array of integer costs.
  /// </summary>
  public int[] cost;
}
