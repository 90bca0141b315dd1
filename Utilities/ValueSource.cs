namespace Utilities;

/// <summary>
/// The package a screen class belongs to: GetName() is its name.
/// </summary>
internal class ValueSource {
    private readonly TextValue name;

    internal ValueSource(TextValue name) {
        this.name = name;
    }

    internal ValueSource(System.Type type) : this((TextValue)(type.Namespace ?? type.Assembly.GetName().Name)) {
    }

    internal TextValue GetName() {
        return name;
    }
}
