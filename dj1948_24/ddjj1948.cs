namespace dj1948_24
{
    /// <summary>
    /// Settings of the 1948 statement.
    /// </summary>
    public class ddjj1948
    {
        /// <summary>
        /// The only tax year whose records retorna_registro_tipo_2 builds.
        /// </summary>
        public static int gintanio = 2024;
    }
}
