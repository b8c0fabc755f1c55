namespace KnihovnaVyvojovehoDiagramuProgramu
{
    /// <summary>
    /// Představuje kompozici zarovnání v <see cref="ManazerProstoru"/>.
    /// </summary>
    struct Pozice
    {
        ZarovnaniSvisle zs;
        ZarovnaniVodorovne zv;
        Rozlozeni r;

        /// <param name="zs">Způsob svislého zarovnání.</param>
        /// <param name="zv">Způsob vodorovného zarovnání.</param>
        /// <param name="r">Způsob rozložení bloků.</param>
        public Pozice(ZarovnaniSvisle zs, ZarovnaniVodorovne zv, Rozlozeni r)
        {
            this.zs = zs;
            this.zv = zv;
            this.r = r;
        }
        /// <summary>
        /// Způsob svislého zarovnání.
        /// </summary>
        public ZarovnaniSvisle Zs => this.zs;
        /// <summary>
        /// Způsob vodorovného zarovnání.
        /// </summary>
        public ZarovnaniVodorovne Zv => this.zv;
        /// <summary>
        /// Způsob rozložení bloků.
        /// </summary>
        public Rozlozeni R => this.r;
    }
}
