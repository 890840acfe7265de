/*
 * Base for units of work that each own one context derived from DBContextBase, built in the
 * constructor from the shared configuration and released by Dispose.
 */
using DorriBex.Device.EntervoLib.Interfaces;

namespace DorriBex.Device.EntervoLib.DAL.Base
{
    public abstract class UnitOfWorkBase<T> : IUnitOfWorkBase where T : DBContextBase
    {
        protected readonly IEntervoConfig _configuration;
        protected T _dbContext;

        protected UnitOfWorkBase(IEntervoConfig configuration)
        {
            _dbContext = default;
            _configuration = configuration;
            CreateContext();
        }

        private void CreateContext()
        {
            // Reflection needs a public constructor on T that accepts one IEntervoConfig; without
            // one, construction throws before any derived constructor body runs.
            _dbContext = (T)Activator.CreateInstance(typeof(T), _configuration);
        }

        public void Dispose()
        {
            _dbContext.Dispose();
        }
    }
}
