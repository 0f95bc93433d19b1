/*
 * A plain result of a prerequisite check: whether the prerequisites are met, plus error text.
 */
using mps.client.mfp.deployment.common.Interface;

namespace mps.client.mfp.deployment.common.Implementation
{
    public class CheckPrerequisitesResult : ICheckPrerequisitesResult
    {
        public bool PrerequisitesMet { get; set; }
        public string Error { get; set; }
    }
}
