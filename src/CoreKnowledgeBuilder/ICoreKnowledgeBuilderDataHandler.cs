/*
 * Receives knowledge builder JSON array data and a completion notice.
 */
using LightJson;

namespace CoreKnowledgeBuilder
{
    public interface ICoreKnowledgeBuilderDataHandler
    {
        void HandleData(JsonArray jsonData);

        void Completed();
    }
}
