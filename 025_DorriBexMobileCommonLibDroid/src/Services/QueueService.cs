/*
 * Sends mobile request messages to a URL as JSON POSTs, and keeps them in a database queue when
 * the device is offline or a direct send fails. Initialise subscribes to network-state topics and
 * starts a background loop. The loop sleeps on two ManualResetEvents and, while online, sends
 * queued messages oldest first. Sent messages are then deleted. The online flag and the events are
 * shared between callers, the topic handler and that loop.
 */
using NodaTime;

using DorriBex.CommonLib.DependencyInjection;
using DorriBex.Common.TopicLib.Interfaces;
using DorriBex.Common.TransportLib.Interfaces;
using DorriBex.Common.Mobile.TransportLib.Enumerations;
using DorriBex.Common.Mobile.TransportLib.Messages.Base;
using DorriBex.Mobile.CommonLib.Droid.DAL.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Interfaces;
using DorriBex.Mobile.CommonLib.Droid.Topics;

using Android.Content;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace DorriBex.Mobile.CommonLib.Droid.Services
{
  [RegisterSingleton]
  public class QueueService : IQueueService, IAutoInitialise
  {
    private readonly ITopicSubscriber _messageSubscriber;
    private readonly ILogger<QueueService> _logger;
    private readonly IServiceScopeFactory _factory;
    private readonly ICustomSerialization _customSerialization;
    private readonly INetworkStatusService _networkStatusService;
    private readonly IClock _clock;

    /// <summary>
    /// Starts false and changes only in NetworkStatusUpdate, so until the first network-state
    /// message arrives, every message is queued and the loop sends nothing.
    /// </summary>
    private bool _online = false;
    private readonly ManualResetEvent _hasDataEvent;
    private readonly ManualResetEvent _connectivityChangedEvent;

    public QueueService(ITopicSubscriber messageSubscriber, IServiceScopeFactory factory, ICustomSerialization customSerialization, INetworkStatusService networkStatusService, ILogger<QueueService> logger, IClock clock)
    {
      _messageSubscriber = messageSubscriber;
      _factory = factory;
      _customSerialization = customSerialization;
      _networkStatusService = networkStatusService;
      _logger = logger;
      _clock = clock;

      // Starts signalled, so the first wait returns at once; with _online still false, that pass
      // ends straight away.
      _hasDataEvent = new ManualResetEvent(true);
      _connectivityChangedEvent = new ManualResetEvent(false);
    }

    private void Initialise(Context context)
    {
      // The subscription is made before the loop starts, so any later connectivity change wakes
      // it.
      _messageSubscriber.Subscribe<NetworkStateChangedTopic>(message => NetworkStatusUpdate());

      Task.Run(() => RunQueue());
    }

    /// <summary>
    /// Restarts the send loop after an unexpected exception, so stored messages are still sent.
    /// </summary>
    private void RunQueue()
    {
      // ProcessQueue never returns normally, so this repeats only after an exception. The
      // one-second pause prevents a tight failure loop, and setting _hasDataEvent makes the
      // restarted loop look at the queue at once.
      while (true)
      {
        try
        {
          ProcessQueue();
        }
        catch (Exception exception)
        {
          _logger.LogError(exception, "Queue processing stopped unexpectedly, restarting");

          Thread.Sleep(1000);
          _hasDataEvent.Set();
        }
      }
    }

    public void QueueMessage(string url, MobileRequestMessageBase message)
    {
      // The direct send runs on the caller's thread, so a caller can block for the request
      // timeouts before falling back to the queue.
      if (_online)
      {
        HttpCallMobileResultEnum result = SendMessage(url, message);
        // Any result other than CallSucceeded queues the message, including ErrorFromServer, which
        // the background loop would instead treat as final.
        if (result != HttpCallMobileResultEnum.CallSucceeded)
        {
          // The call has failed, so queue the message
          QueueMessageInternal(url, message);
        }
      }
      else
      {
        // We are not on line, so always queue
        QueueMessageInternal(url, message);
      }
    }
    private void QueueMessageInternal(string urlString, MobileRequestMessageBase message)
    {
      // The repository comes from a fresh scope that is disposed after the save; setting
      // _hasDataEvent afterwards wakes ProcessQueue.
      using (var scope = _factory.CreateScope())
      {
        var queuedMessageDBRepository = scope.ServiceProvider.GetRequiredService<IQueuedMessageDBRepository>();

        queuedMessageDBRepository.QueuedMessage_Save(urlString, _customSerialization.SerializeObject(message), _clock.GetCurrentInstant());
      }

      _hasDataEvent.Set();
    }


    private void NetworkStatusUpdate()
    {
      var isOnline = _networkStatusService.Online;
      // Only a real change of state sets the event, so repeated notifications with the same status
      // do not wake the loop.
      if (_online != isOnline)
      {
        _online = isOnline;
        _connectivityChangedEvent.Set();
      }
    }

    private void ProcessQueue()
    {
      while (true)
      {
        // The events are reset after the wait but before draining, so a signal that arrives during
        // the drain stays set and causes another pass.
        WaitHandle.WaitAny(new WaitHandle[] { _hasDataEvent, _connectivityChangedEvent });

        _hasDataEvent.Reset();
        _connectivityChangedEvent.Reset();

        var stop = false;

        while (!stop)
        {
          // Checked before each message, so going offline ends the drain after the current send.
          if (!_online)
          {
            stop = true;
            break;
          }

          IQueuedMessageDO? queuedMessage;
          using (var scope = _factory.CreateScope())
          {
            var queuedMessageDBRepository = scope.ServiceProvider.GetRequiredService<IQueuedMessageDBRepository>();

            // Each read and each delete uses its own short-lived scope.
            queuedMessage = queuedMessageDBRepository.QueuedMessage_GetOldest();
          }

          if (queuedMessage == null)
          {
            stop = true;
            break;
          }

          var result = SendMessage(queuedMessage.Url, queuedMessage.Message);
          // ErrorFromServer also deletes the message, so only CallFailed keeps it queued for
          // retry.
          if ((result == HttpCallMobileResultEnum.CallSucceeded) || (result == HttpCallMobileResultEnum.ErrorFromServer))
          {
            using (var scope = _factory.CreateScope())
            {
              var queuedMessageDBRepository = scope.ServiceProvider.GetRequiredService<IQueuedMessageDBRepository>();

              queuedMessageDBRepository.QueuedMessage_Delete(queuedMessage);
            }
          }
          else
          {
            // The same oldest message is retried after one second for as long as _online stays
            // true, so a message that keeps failing holds back the ones behind it.
            Thread.Sleep(1000);
          }
        }
      }
    }

    /// <summary>
    /// Any response received without an exception counts as CallSucceeded. Timeouts and connect,
    /// connection-closed, keep-alive, pipeline, send and receive failures give CallFailed. Every
    /// other WebException status, including an HTTP error status, and any other exception give
    /// ErrorFromServer. The same mapping is applied to the request-stream phase and the response
    /// phase.
    /// </summary>
    private HttpCallMobileResultEnum SendMessage(string url, string message)
    {
      HttpWebRequest request;
      try
      {
        request = (HttpWebRequest)WebRequest.Create(url);
        // Timeout covers getting the request stream and the response; ReadWriteTimeout covers the
        // stream writes, each at 15 seconds.
        request.Timeout = 15000;
        request.ReadWriteTimeout = 15000;

        request.Method = "POST";
        request.ContentType = "application/json";

        using (var requestStream = request.GetRequestStream())
        {
          using (StreamWriter writer = new StreamWriter(requestStream))
          {
            writer.Write(message);
            writer.Flush();
            writer.Close();
          }
        }
      }
      catch (WebException exception)
      {
        _logger.LogError(exception, "Unable to upload Event, bad Request");

        if (exception.Status == WebExceptionStatus.Timeout)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.ConnectFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.ConnectionClosed)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.KeepAliveFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.PipelineFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.ReceiveFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.SendFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }

        // Remaining statuses, such as name resolution failure, count as server errors, so the
        // background loop deletes those messages.
        return HttpCallMobileResultEnum.ErrorFromServer;
      }
      catch (Exception exception)
      {
        _logger.LogError(exception, "Unable to upload Event 1");

        return HttpCallMobileResultEnum.ErrorFromServer;
      }

      try
      {
        // Any response at all counts as success; disposing it releases the connection.
        using (var response = request.GetResponse())
        {
          // The WebRequest was able to make contact with the service
          return HttpCallMobileResultEnum.CallSucceeded;
        }
      }
      catch (WebException exception)
      {
        _logger.LogError(exception, "Unable to upload Event, bad response");

        if (exception.Status == WebExceptionStatus.Timeout)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.ConnectFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.ConnectionClosed)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.KeepAliveFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.PipelineFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.ReceiveFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }
        else if (exception.Status == WebExceptionStatus.SendFailure)
        {
          return HttpCallMobileResultEnum.CallFailed;
        }

        // An HTTP error status from the server lands here as ErrorFromServer.
        return HttpCallMobileResultEnum.ErrorFromServer;
      }
      catch (Exception exception)
      {
        _logger.LogError(exception, "Unable to upload Event 3");

        return HttpCallMobileResultEnum.ErrorFromServer;
      }
    }

    private HttpCallMobileResultEnum SendMessage(string url, MobileRequestMessageBase message)
    {
      // Uses the same serializer as QueueMessageInternal, so direct and queued sends post the same
      // body text.
      return SendMessage(url, _customSerialization.SerializeObject(message));
    }
  }
}
