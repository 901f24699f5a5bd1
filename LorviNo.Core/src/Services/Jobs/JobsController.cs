/*
 * Holds jobs added through a fluent Add and starts or stops them together. Start stops each job
 * first, so a running job is re-armed with a fresh period; Start itself is not awaited.
 */
using System.Collections.Generic;

namespace LorviNo.Core.Services.Jobs
{
    public class JobsController
    {
        private readonly IList<Job> _jobs;

        public JobsController ()
        {
            _jobs = new List<Job>();
        }
        
        public JobsController Add(Job job)
        {
            _jobs.Add(job);
            return this;
        }

        public void Start()
        {
            foreach (var job in _jobs)
            {
                job.Stop();
                job.Start();
            }
        }

        public void Stop()
        {
            foreach (var job in _jobs)
            {
                job.Stop();
            }
        }
    }
}
