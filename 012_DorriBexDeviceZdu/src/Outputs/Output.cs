/*
 * Defines outputs with an initialise, trigger and destroy lifecycle, where a trigger is given an
 * open movement event. The relay output pulses one fixed peripheral output for a fixed number of
 * milliseconds, and it only logs on initialise and destroy.
 */
using Microsoft.Extensions.Logging;
using DorriBex.Device.Shared;
using DorriBex.Device.Zdu.Movement.Events;

namespace DorriBex.Device.Zdu.Outputs;

public abstract class OutputBase
{
  public abstract void Initialise();
  public abstract void Destroy();
  public abstract void Trigger(OpenMovementEvent context);
}

public class RelayOutput : OutputBase
{
  private readonly int _output;
  private readonly int _durationMS;
  private readonly IPeripheral _peripheral;
  private readonly ILogger _logger;
  public RelayOutput(ILogger logger, IPeripheral peripheral, int output, int durationMS)
  {
    _logger = logger;
    _peripheral = peripheral;
    _output = output;
    _durationMS = durationMS;
  }

  public override void Trigger(OpenMovementEvent context)
  {
    // The event argument is ignored, so every trigger gives the same pulse.
    _peripheral.OutputPulse(_output, _durationMS);
  }

  public override void Initialise()
  {
    _logger.LogDebug("RelayOutput Initialised {port} {durationMS}", _output, _durationMS);
  }

  public override void Destroy()
  {
    _logger.LogDebug("RelayOutput Destroyed {port}", _output);
  }
}
