public partial class Forms_tempRegistrtion {
}
