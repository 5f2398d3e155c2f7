/*
 * Tests the main form's company list and several smaller dialogs: adding and editing 1938 rows,
 * the partner list with its add, modify and delete buttons, and the checks on the partner entry
 * form. Dialogs get their connection, company and year through setters before Show. Saved data is
 * read back with Fenbebex.Valor. The two Formsocio tests install no database and only check the
 * form itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataAccess;
using Xunit;

public class FenbebexTests
{
    [Fact]
    public void Al_iniciar_lista_las_empresas()
    {
        Fenbebex.Instalar();
        using (MainForm principal = new MainForm())
        {
            principal.Show();
            ComboBox empresas = Fenbebex.Control<ComboBox>(principal, "cmbempresa");
            // Instalar sets up a single company database, so the list must hold exactly that one
            // entry.
            Assert.Single(empresas.Items);
            Assert.Equal("andes", empresas.Text);
        }
    }

    /// <summary>
    /// The constraint lets a modificar_1938 pass through too. nro must only be given for a
    /// modificar_1938, because the cast through object fails for any other instance. The row number
    /// is set before Show, together with the other setters.
    /// </summary>
    static T Dialogo<T>(T dialogo, string nro = null) where T : agregar_1938
    {
        dialogo.set_conexion(Fenbebex.Conexion);
        dialogo.set_empresa("andes");
        dialogo.set_anio("2023");
        if (nro != null) ((modificar_1938)(object)dialogo).set_nro(nro);
        dialogo.Show();
        return dialogo;
    }

    [Fact]
    public void Agregar_1938_graba_la_fila_con_el_siguiente_nro()
    {
        Fenbebex.Instalar();
        agregar_1938 dialogo = Dialogo(new agregar_1938());
        // The combo's values are longs, so the operation type is picked as 102L.
        Fenbebex.Control<ComboBox>(dialogo, "tipo_operacion").SelectedValue = 102L;
        Fenbebex.Control<DateTimePicker>(dialogo, "fecha_registro").Value = new DateTime(2023, 9, 15);
        Fenbebex.Control<TextBox>(dialogo, "C1").Text = "250000";
        Fenbebex.Control<TextBox>(dialogo, "C19").Text = "1500";
        Fenbebex.Control<Button>(dialogo, "GRABAR").PerformClick();

        Assert.True(dialogo.get_ok());
        // The example data already has rows 1 and 2 for 2023, so the new row gets nro 3. Its date
        // is stored as dd-MM-yyyy text.
        Assert.Equal(102L, Fenbebex.Valor("select id_tipo_operacion from dj1938det where anio = 2023 and nro = 3"));
        Assert.Equal("15-09-2023", Fenbebex.Valor("select fecha_registro from dj1938det where anio = 2023 and nro = 3"));
        Assert.Equal(250000L, Fenbebex.Valor("select c1 from dj1938det where anio = 2023 and nro = 3"));
        Assert.Equal(1500L, Fenbebex.Valor("select c19 from dj1938det where anio = 2023 and nro = 3"));
    }

    [Fact]
    public void Agregar_1938_empieza_en_el_nro_1_en_un_anio_sin_filas()
    {
        // With the table empty, numbering starts at 1, and the row is saved even though no field
        // was filled.
        Fenbebex.Instalar("delete from dj1938det");
        agregar_1938 dialogo = Dialogo(new agregar_1938());
        Fenbebex.Control<Button>(dialogo, "GRABAR").PerformClick();

        Assert.Equal(1L, Fenbebex.Valor("select count(*) from dj1938det where anio = 2023 and nro = 1"));
    }

    [Fact]
    public void Modificar_1938_carga_y_actualiza_su_fila()
    {
        Fenbebex.Instalar();
        modificar_1938 dialogo = Dialogo(new modificar_1938(), "2");
        TextBox c2 = Fenbebex.Control<TextBox>(dialogo, "C2");
        // Row 2 loads with C2 = 1000000, type 102 and the date 30 April 2023.
        Assert.Equal("1000000", c2.Text);
        Assert.Equal(102L, Fenbebex.Control<ComboBox>(dialogo, "tipo_operacion").SelectedValue);
        Assert.Equal(new DateTime(2023, 4, 30), Fenbebex.Control<DateTimePicker>(dialogo, "fecha_registro").Value.Date);

        c2.Text = "1200000";
        Fenbebex.Control<Button>(dialogo, "GRABAR").PerformClick();

        Assert.True(dialogo.get_ok());
        Assert.Equal(1200000L, Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and nro = 2"));
        // Row 1 is untouched and the table still holds 2 rows, so saving an edit updates the row
        // rather than adding one.
        Assert.Equal(8500000L, Fenbebex.Valor("select c2 from dj1938det where anio = 2023 and nro = 1"));
        Assert.Equal(2L, Fenbebex.Valor("select count(*) from dj1938det"));
    }

    /// <summary>
    /// Fills the four partner fields in the window Responder hands over and saves. It is used both
    /// for adding and for modifying.
    /// </summary>
    static void Socio(Form ventana, string rut, string dvr, string nombre, string porcentaje)
    {
        Fenbebex.Control<TextBox>(ventana, "txtrut").Text = rut;
        Fenbebex.Control<TextBox>(ventana, "txtdvr").Text = dvr;
        Fenbebex.Control<TextBox>(ventana, "txtnombre").Text = nombre;
        Fenbebex.Control<TextBox>(ventana, "txtporcentaje_participacion").Text = porcentaje;
        Fenbebex.Control<Button>(ventana, "btngrabar").PerformClick();
    }

    [Fact]
    public void Formlstsocio_lista_agrega_modifica_y_elimina_socios_con_formsocio()
    {
        Fenbebex.Instalar();
        Formlstsocio socios = new Formlstsocio();
        socios.set_anio("2023");
        socios.set_conexion(Fenbebex.Conexion);
        socios.set_empresa("andes");
        socios.Show();
        DataGridView grilla = Fenbebex.Control<DataGridView>(socios, "grd");
        Assert.Equal(2, grilla.Rows.Count);

        // The answer runs on the Formsocio window that btnagregar opens, and the grid must show
        // the new partner afterwards.
        Fenbebex.Responder(() => Fenbebex.Control<Button>(socios, "btnagregar").PerformClick(),
            ventana => Socio(ventana, "15555555", "6", "MARTA REYES", "10"));
        Assert.Equal(3, grilla.Rows.Count);
        Assert.Equal(10.0, Convert.ToDouble(Fenbebex.Valor("select porcentaje_participacion from f1923socio where anio = 2023 and rut = 15555555")));

        // Selecting a cell in the partner's row makes it the current row, which btnmodificar and
        // btneliminar act on.
        grilla.CurrentCell = grilla.Rows.Cast<DataGridViewRow>().First(f => f.Cells["rut"].Value.ToString() == "15555555").Cells[0];
        Assert.NotNull(grilla.CurrentCell);
        Assert.Equal("15555555", grilla.Rows[grilla.CurrentCell.RowIndex].Cells["rut"].Value.ToString());
        string cargado = null;
        Fenbebex.Responder(() => Fenbebex.Control<Button>(socios, "btnmodificar").PerformClick(), ventana =>
        {
            cargado = Fenbebex.Control<TextBox>(ventana, "txtnombre").Text;
            Socio(ventana, "15555555", "6", "MARTA REYES SOTO", "15");
        });
        // cargado shows that the edit dialog opened with the saved name already filled in.
        Assert.Equal("MARTA REYES", cargado);
        Assert.Equal("MARTA REYES SOTO", Fenbebex.Valor("select nombre from f1923socio where rut = 15555555"));
        Assert.Equal(15.0, Convert.ToDouble(Fenbebex.Valor("select porcentaje_participacion from f1923socio where rut = 15555555")));

        grilla.CurrentCell = grilla.Rows.Cast<DataGridViewRow>().First(f => f.Cells["rut"].Value.ToString() == "11111111").Cells[0];
        // The confirmation window is answered with its Yes button.
        Fenbebex.Responder(() => Fenbebex.Control<Button>(socios, "btneliminar").PerformClick(),
            ventana => Fenbebex.Boton(ventana, "Yes").PerformClick());
        Assert.Equal(2, grilla.Rows.Count);
        Assert.Equal(0L, Fenbebex.Valor("select count(*) from f1923socio where rut = 11111111"));
    }

    [Fact]
    public void Formsocio_pide_los_cuatro_campos()
    {
        Formsocio socio = new Formsocio();
        socio.Show();
        Fenbebex.Control<TextBox>(socio, "txtrut").Text = "15555555";
        Fenbebex.Control<TextBox>(socio, "txtdvr").Text = "6";
        Fenbebex.Control<TextBox>(socio, "txtnombre").Text = "MARTA REYES";
        // With the percentage empty, saving shows exactly one message and get_ok stays false.
        Assert.Equal(1, Fenbebex.Responder(() => Fenbebex.Control<Button>(socio, "btngrabar").PerformClick()));
        Assert.False(socio.get_ok());

        Fenbebex.Control<TextBox>(socio, "txtporcentaje_participacion").Text = "10";
        // Once all four fields are filled, no message appears, and get_porcentaje_participacion
        // returns the typed text.
        Assert.Equal(0, Fenbebex.Responder(() => Fenbebex.Control<Button>(socio, "btngrabar").PerformClick()));
        Assert.True(socio.get_ok());
        Assert.Equal("10", socio.get_porcentaje_participacion());
    }

    [Fact]
    public void Formsocio_se_cierra_con_cancelar_sin_aceptar()
    {
        Formsocio socio = new Formsocio();
        socio.Show();
        // Cancel hides the form and leaves get_ok false.
        Fenbebex.Control<Button>(socio, "btncancelar").PerformClick();

        Assert.False(socio.Visible);
        Assert.False(socio.get_ok());
    }
}
