namespace Utilities;

using global::y;

/// <summary>
/// The service Context.n names (ILEmitter keeps it as its Resolver): one per program, holding
/// the context it was made with.
/// </summary>
internal class IResolver {
    internal readonly Context Context;

    internal IResolver(Context context) {
        Context = context;
    }
}
