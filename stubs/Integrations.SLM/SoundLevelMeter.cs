// Stand-in for the network sound level meter that measures the Pod's output. No meter answers
// here: connecting fails and a reading is NaN.
using System.Threading;
using System.Threading.Tasks;

namespace Integrations.SLM
{
    public class SoundLevelMeter
    {
        public SoundLevelMeter(string ipAddress, string userName, string password, bool logging) { }

        public Task<bool> Connect(string channel, CancellationToken token) => Task.FromResult(false);

        public Task<double> GetToneLevelSPL(double frequency, double seconds, CancellationToken token) => Task.FromResult(double.NaN);

        public Task<double> GetNarrowBandLevelSPL(double lowerFrequency, double upperFrequency, double seconds, CancellationToken token) =>
            Task.FromResult(double.NaN);

        public Task<double> GetBroadBandLevelSPL(double seconds, CancellationToken token) => Task.FromResult(double.NaN);
    }
}
