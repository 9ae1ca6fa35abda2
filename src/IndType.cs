/// <summary>
/// The upgrade bars of Indicators.
/// </summary>
public enum IndType { engine, gas, rotation, susp, wheels }
