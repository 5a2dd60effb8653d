using System;

namespace core.Services
{
    /// <summary>
    /// Identifies the owner of a queued request; New gives a unique context, while the default
    /// value is the wildcard that frees the queue whatever runs.
    /// </summary>
    internal struct ServiceContext : IEquatable<ServiceContext>
    {
        private readonly Guid id;

        public static ServiceContext New => new ServiceContext(Guid.NewGuid());

        private ServiceContext(Guid pId)
        {
            this.id = pId;
        }

        public bool Equals(ServiceContext pOther)
        {
            return this.id == pOther.id;
        }

        public override bool Equals(object pObject)
        {
            return pObject is ServiceContext lOther && Equals(lOther);
        }

        public override int GetHashCode()
        {
            return this.id.GetHashCode();
        }
    }
}
