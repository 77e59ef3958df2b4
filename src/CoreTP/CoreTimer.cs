/*
 * An awaitable delay that can be cut short: StartDelay waits on the Update loop, and Cancel ends
 * the wait early.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using System;

namespace CoreTP
{
   public class CoreTimer {
      protected CancellationTokenSource _timeout;
      protected CancellationToken _cancellationToken;

      /// <summary>
      /// Each call replaces the token source, so Cancel reaches only the most recent delay. The
      /// result is false whether the wait finished or was cancelled.
      /// </summary>
      public async UniTask<bool> StartDelay(float delayInSeconds)
      {
         _timeout = new CancellationTokenSource();
         _cancellationToken = _timeout.Token;
         await WaitForAutoAdvance(delayInSeconds, _timeout.Token);
         return false;

      }

      /// <summary>
      /// Cancellation and any other exception both end the wait quietly, so callers never see an
      /// exception from it.
      /// </summary>
      async UniTask WaitForAutoAdvance(float delayInSeconds, CancellationToken cancellationToken) {
         try{
            await UniTask.Delay(TimeSpan.FromSeconds(delayInSeconds), false, Cysharp.Threading.Tasks.PlayerLoopTiming.Update, cancellationToken);
         } 
         catch(OperationCanceledException) when (cancellationToken.IsCancellationRequested)
         {
            return;
         }
         catch(Exception)
         {
            return;
         }
      }


      public void Cancel() {
         _timeout?.Cancel(throwOnFirstException: true);
      }
   }
}
