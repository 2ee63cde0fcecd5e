/*
 * Each test exercises one game script against the stub engine. It builds only the objects that
 * script reads, fills the script's fields, and drives it with Engine.Frame, Engine.Click, key
 * presses and messages sent straight to zone objects. It then asserts on those objects and on the
 * flags in VariablesGlobales. The helpers give every choice its own Texture or sound object, so
 * Assert.Same and Assert.Single can tell which language's art or which sound a script picked.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so every test is in this one class, which xunit runs one at a time,
// and each starts from a new scene.
public class JuegoTests
{
	/// <summary>
	/// Runs before every test, as xunit builds a new instance for each. LoadLevel("") empties the
	/// scene and the coroutine list, and every static a test may change goes back to its start:
	/// playing, a 1920x1080 screen with the cursor shown, 1/60 s frames, English (idioma 1) and
	/// both flags false.
	/// </summary>
	public JuegoTests ()
	{
		Application.LoadLevel ("");
		Application.isPlaying = true;
		Screen.width = 1920;
		Screen.height = 1080;
		Screen.showCursor = true;
		Time.deltaTime = 1f / 60;
		VariablesGlobales.idioma = 1;
		VariablesGlobales.mostrarLosMensaje = false;
		VariablesGlobales.yaCayoPuertita = false;
	}

	/// <summary>
	/// Only the Collider is needed, since Entrar passes it as the message argument.
	/// </summary>
	static GameObject Gato ()
	{
		return new GameObject ("Gato", typeof (Collider));
	}

	static void Tecla (KeyCode key)
	{
		Engine.Press (key);
		Engine.Frame ();
		Engine.Release (key);
	}

	/// <summary>
	/// Runs no frame, so the asserts right after see only what the handler did at once; tests that
	/// need Update or a coroutine run frames themselves.
	/// </summary>
	static void Entrar (GameObject zona, GameObject quien, string mensaje = "OnTriggerEnter")
	{
		zona.SendMessage (mensaje, quien.GetComponent<Collider> ());
	}

	static FondoIdioma PantallaDeIdioma ()
	{
		GameObject fondo = new GameObject ("FondoIdioma", typeof (GUITexture), typeof (HideCurso));
		return fondo.AddComponent<FondoIdioma> ();
	}

	static Menu PantallaDeMenu ()
	{
		return new GameObject ("Menu", typeof (GUITexture)).AddComponent<Menu> ();
	}

	static MensajeObjeto ZonaDeMensaje (GameObject gato, GameObject panel)
	{
		MensajeObjeto zona = new GameObject ("Zona").AddComponent<MensajeObjeto> ();
		zona.textura = new Texture ();
		zona.textura_en = new Texture ();
		zona.objetoMensaje = panel;
		zona.personaje = gato.transform;
		zona.sonido1 = new GameObject ("Miau1", typeof (AudioSource));
		zona.sonido2 = new GameObject ("Miau2", typeof (AudioSource));
		zona.sonido3 = new GameObject ("Miau3", typeof (AudioSource));
		return zona;
	}

	/// <summary>
	/// The final image starts hidden and holds a texture other than imagenFinal_en, so a test can
	/// see both when it appears and which language's art it ends with.
	/// </summary>
	static Terminar ZonaFinal (GameObject gato)
	{
		Terminar fin = new GameObject ("Fin").AddComponent<Terminar> ();
		fin.personaje = gato;
		fin.fondoNegro = new GameObject ("FondoNegro", typeof (GUITexture), typeof (FondoNegro));
		fin.imagenFinal = new GameObject ("ImagenFinal", typeof (GUITexture));
		fin.imagenFinal.guiTexture.enabled = false;
		fin.imagenFinal.guiTexture.texture = new Texture ();
		fin.imagenFinal_en = new Texture ();
		return fin;
	}

	/// <summary>
	/// Only the second material carries the given screen texture; the first has none, and the PC
	/// test checks that it stays so.
	/// </summary>
	static PC_en Computadora (Texture pantalla)
	{
		GameObject pc = new GameObject ("PC", typeof (Renderer));
		pc.renderer.sharedMaterials = new[] { new Material { name = "Carcasa" }, new Material { name = "VIstaScreenS", mainTexture = pantalla } };
		PC_en script = pc.AddComponent<PC_en> ();
		script.textura_en = new Texture ();
		return script;
	}

	[Fact]
	public void LaPantallaDeIdiomaLlenaLaPantallaYElBotonInglesCargaElMenu ()
	{
		FondoIdioma fondo = PantallaDeIdioma ();
		// Set to Spanish first, so the English click is shown to set 1 rather than leave the
		// constructor's value.
		VariablesGlobales.idioma = 0;
		Engine.Frame ();
		Assert.Equal (new Rect (0, 0, 1920, 1080), fondo.guiTexture.pixelInset);
		Assert.False (Screen.showCursor);
		Engine.Click (960, 300);
		Engine.Frame ();
		Assert.Equal (1, VariablesGlobales.idioma);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ElMenuSaleYComienzaElNivel ()
	{
		Menu menu = PantallaDeMenu ();
		Engine.Frame ();
		Assert.Equal (new Rect (0, 0, 1920, 1080), menu.guiTexture.pixelInset);
		Assert.Equal (("START", "EXIT"), (menu.textoComenzar, menu.textoSalir));
		// The exit point is clicked first: Quit only clears isPlaying and leaves the scene, so the
		// same menu still takes the start click in the next frame.
		Engine.Click (1000, 650);
		Engine.Frame ();
		Assert.False (Application.isPlaying);
		Engine.Click (1200, 480);
		Engine.Frame ();
		Assert.Equal ("ElNivel", Application.loadedLevelName);
	}

	[Fact]
	public void FPSMuestraElPromedioCadaIntervalo ()
	{
		GameObject texto = new GameObject ("FPS", typeof (GUIText), typeof (FPS));
		// At a steady 1/60 s the average shown is 60 frames per second, written with two decimals.
		Engine.Frame (31);
		Assert.Equal ("60.00", texto.guiText.text);
	}

	[Fact]
	public void FPSSinGUITextAvisaYSeDetiene ()
	{
		// The stub's print writes to the console, so the output is captured to read the warning,
		// then put back before the asserts.
		StringWriter salida = new StringWriter ();
		TextWriter antes = Console.Out;
		Console.SetOut (salida);
		FPS fps = new GameObject ("FPS").AddComponent<FPS> ();
		Engine.Frame (2);
		Console.SetOut (antes);
		Assert.Contains ("needs a GUIText", salida.ToString ());
		Assert.False (fps.enabled);
	}

	[Fact]
	public void ConEMaullaUnoDeLosTresSonidos ()
	{
		Maullar gato = new GameObject ("Gato").AddComponent<Maullar> ();
		GameObject[] sonidos = { gato.sonido1 = new GameObject ("1", typeof (AudioSource)), gato.sonido2 = new GameObject ("2", typeof (AudioSource)), gato.sonido3 = new GameObject ("3", typeof (AudioSource)) };
		Engine.Frame ();
		Tecla (KeyCode.E);
		Assert.Single (sonidos, s => s.audio.isPlaying);
	}

	[Fact]
	public void ConControlIzquierdoAtacaConLaPatita ()
	{
		GameObject gato = new GameObject ("Gato", typeof (Animation), typeof (AtacarPatita));
		Engine.Frame ();
		Assert.False (gato.animation.isPlaying);
		Tecla (KeyCode.LeftControl);
		Assert.True (gato.animation.isPlaying);
	}

	[Fact]
	public void UnGolpeDeCostadoEmpujaElCuerpo ()
	{
		GameObject gato = new GameObject ("Gato", typeof (PushObjects));
		GameObject caja = new GameObject ("Caja", typeof (Rigidbody), typeof (Collider));
		// Worked case: the downward part -0.2 is dropped and x and z are doubled, giving (2, 0,
		// 1).
		gato.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = caja.GetComponent<Collider> (), moveDirection = new Vector3 (1, -0.2f, 0.5f) });
		Assert.Equal (new Vector3 (2, 0, 1), caja.rigidbody.velocity);
	}

	[Fact]
	public void NoSeEmpujaUnCuerpoCinematicoNiDesdeArriba ()
	{
		GameObject gato = new GameObject ("Gato", typeof (PushObjects));
		GameObject caja = new GameObject ("Caja", typeof (Rigidbody));
		Collider collider = caja.AddComponent<Collider> ();
		caja.rigidbody.isKinematic = true;
		// A kinematic body is hit first, then a free one from above (y = -0.5); neither may move,
		// while the side hit with y = -0.2 in the test before does push.
		gato.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = collider, moveDirection = new Vector3 (1, 0, 0) });
		caja.rigidbody.isKinematic = false;
		gato.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = collider, moveDirection = new Vector3 (1, -0.5f, 0) });
		Assert.Equal (new Vector3 (0, 0, 0), caja.rigidbody.velocity);
	}

	[Fact]
	public void ElMensajeAparecePorIdiomaYSeDesvanece ()
	{
		GameObject gato = Gato ();
		GameObject panel = new GameObject ("Panel", typeof (GUITexture), typeof (MensajePantalla));
		MensajeObjeto zona = ZonaDeMensaje (gato, panel);
		// Ten frames first let the panel settle before its alpha is taken as the starting point.
		Engine.Frame (10);
		float alfa = panel.guiTexture.color.a;
		Entrar (zona.gameObject, gato);
		Engine.Frame (5);
		// idioma is 1 from the constructor, so the English texture is expected, with exactly one
		// meow playing and the panel more opaque than before.
		Assert.Same (zona.textura_en, panel.guiTexture.texture);
		Assert.Single (new[] { zona.sonido1, zona.sonido2, zona.sonido3 }, s => s.audio.isPlaying);
		Assert.True (panel.guiTexture.color.a > alfa);
		alfa = panel.guiTexture.color.a;
		Entrar (zona.gameObject, gato, "OnTriggerExit");
		Engine.Frame (5);
		Assert.True (panel.guiTexture.color.a < alfa);
	}

	[Fact]
	public void OtroColliderNoMuestraMensajeNiTermina ()
	{
		GameObject gato = Gato ();
		GameObject caja = new GameObject ("Caja", typeof (Collider));
		GameObject panel = new GameObject ("Panel", typeof (GUITexture));
		MensajeObjeto zona = ZonaDeMensaje (gato, panel);
		Terminar fin = ZonaFinal (gato);
		Texture imagen = fin.imagenFinal.guiTexture.texture;
		// A collider that is not the cat enters both zones and must change nothing: no panel
		// texture, flag false, no meow, black background off, final image untouched.
		Entrar (zona.gameObject, caja);
		Entrar (fin.gameObject, caja);
		Assert.Null (panel.guiTexture.texture);
		Assert.False (VariablesGlobales.mostrarLosMensaje);
		Assert.DoesNotContain (new[] { zona.sonido1, zona.sonido2, zona.sonido3 }, s => s.audio.isPlaying);
		Assert.False (fin.fondoNegro.GetComponent<FondoNegro> ().mostrar);
		Assert.Same (imagen, fin.imagenFinal.guiTexture.texture);
		// 310 frames pass the 5 s a real entry needs before the final image, and Escape must then
		// not quit, since the end was never reached.
		Engine.Frame (310);
		Tecla (KeyCode.Escape);
		Assert.False (fin.imagenFinal.guiTexture.enabled);
		Assert.True (Application.isPlaying);
		// The flag is set by hand, so that the box leaving the zone can be seen not to clear it.
		VariablesGlobales.mostrarLosMensaje = true;
		Entrar (zona.gameObject, caja, "OnTriggerExit");
		Assert.True (VariablesGlobales.mostrarLosMensaje);
	}

	[Fact]
	public void LaPuertaCaeSoloDespuesDeLaLluvia ()
	{
		GameObject gato = Gato ();
		AbrirPuertitaPosta puerta = new GameObject ("ZonaPuerta").AddComponent<AbrirPuertitaPosta> ();
		puerta.puertitaParada = new GameObject ("Puertita", typeof (Rigidbody));
		puerta.puertitaParada.rigidbody.isKinematic = true;
		puerta.sonido = new GameObject ("Golpe", typeof (AudioSource));
		SonidoLLuvia lluvia = new GameObject ("ZonaLluvia").AddComponent<SonidoLLuvia> ();
		lluvia.lluvia = new GameObject ("Lluvia", typeof (AudioSource));
		lluvia.rayos = new GameObject ("Rayos", typeof (AudioSource));
		Entrar (puerta.gameObject, gato);
		Assert.True (puerta.puertitaParada.rigidbody.isKinematic);
		Assert.False (puerta.sonido.audio.isPlaying);
		Entrar (lluvia.gameObject, gato);
		Assert.True (lluvia.lluvia.audio.isPlaying && lluvia.rayos.audio.isPlaying);
		// The same entry that did nothing before the rain now lets the door fall with velocity (2,
		// 0, 0) and plays its sound.
		Entrar (puerta.gameObject, gato);
		Assert.False (puerta.puertitaParada.rigidbody.isKinematic);
		Assert.Equal (new Vector3 (2, 0, 0), puerta.puertitaParada.rigidbody.velocity);
		Assert.True (puerta.sonido.audio.isPlaying);
	}

	[Fact]
	public void LaTeleSeEnciendeAlEntrar ()
	{
		EncenderTV zona = new GameObject ("ZonaTV").AddComponent<EncenderTV> ();
		zona.tele = new GameObject ("Tele", typeof (Renderer));
		zona.tele.renderer.sharedMaterials = new[] { new Material { name = "Pantalla" } };
		zona.sonidoTV = new GameObject ("SonidoTV", typeof (AudioSource));
		zona.movText = new MovieTexture ();
		Entrar (zona.gameObject, Gato ());
		// The movie must be on the renderer's own material copy, playing and looping, together
		// with the TV sound.
		Assert.Same (zona.movText, zona.tele.renderer.material.mainTexture);
		Assert.True (zona.movText.isPlaying && zona.movText.loop);
		Assert.True (zona.sonidoTV.audio.isPlaying);
	}

	[Fact]
	public void LaParedDeVideoSeReproduceAlComenzar ()
	{
		GameObject pared = new GameObject ("Pared", typeof (Renderer));
		pared.renderer.sharedMaterials = new[] { new Material { name = "Video" } };
		TexturaVideo video = pared.AddComponent<TexturaVideo> ();
		video.movText = new MovieTexture ();
		Engine.Frame ();
		Assert.Same (video.movText, pared.renderer.material.mainTexture);
		Assert.True (video.movText.isPlaying && video.movText.loop);
	}

	[Fact]
	public void LaLuzParpadeaYVuelveALos02Segundos ()
	{
		GameObject lampara = new GameObject ("Lampara", typeof (Light));
		lampara.light.intensity = 0.8f;
		lampara.AddComponent<ParpadearLuces> ();
		int frames = 0;
		// Waits up to 5000 frames for a blink; the loop stops at the first frame the light is off.
		while (lampara.light.intensity != 0 && frames++ < 5000)
			Engine.Frame ();
		Assert.Equal (0, lampara.light.intensity);
		// Counts the dark frames, at most 100: 0.2 s at 1/60 s per frame is 12 frames, and 13 is
		// allowed because the float count-down may land just above zero.
		for (frames = 0; lampara.light.intensity == 0 && frames < 100; frames++)
			Engine.Frame ();
		Assert.InRange (frames, 12, 13);
		// The light must come back to the intensity set before the script was added, not to the
		// stub's default of 1.
		Assert.Equal (0.8f, lampara.light.intensity);
	}

	[Fact]
	public void ElGatoSeTrasladaALaMarca ()
	{
		TrasladarPersonaje zona = new GameObject ("ZonaTraslado").AddComponent<TrasladarPersonaje> ();
		zona.gatito = Gato ();
		zona.posicion = new GameObject ("Marca");
		zona.posicion.transform.position = new Vector3 (5, 1, 3);
		Entrar (zona.gameObject, zona.gatito);
		Assert.Equal (new Vector3 (5, 1, 3), zona.gatito.transform.position);
	}

	[Fact]
	public void LaPCMuestraLaPantallaEnIngles ()
	{
		PC_en pc = Computadora (new Texture ());
		Engine.Frame ();
		Material[] materiales = pc.renderer.materials;
		Assert.Same (pc.textura_en, materiales[1].mainTexture);
		Assert.Null (materiales[0].mainTexture);
	}

	[Fact]
	public void ElFinalSeMuestraCincoSegundosDespuesYEscapeSale ()
	{
		GameObject gato = Gato ();
		Terminar fin = ZonaFinal (gato);
		// The first frame runs Start; Escape before the end zone must not quit.
		Engine.Frame ();
		Tecla (KeyCode.Escape);
		Assert.True (Application.isPlaying);
		Entrar (fin.gameObject, gato);
		// 290 frames, about 4.8 s: the black background is over half opaque and the image still
		// hidden; 20 more, about 5.2 s, and the English image shows.
		Engine.Frame (290);
		Assert.True (fin.fondoNegro.guiTexture.color.a > 0.5f);
		Assert.False (fin.imagenFinal.guiTexture.enabled);
		Engine.Frame (20);
		Assert.True (fin.imagenFinal.guiTexture.enabled);
		Assert.Same (fin.imagenFinal_en, fin.imagenFinal.guiTexture.texture);
		Tecla (KeyCode.Escape);
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void EnEspanolTodoQuedaEnEspanol ()
	{
		PantallaDeIdioma ();
		// (960, 700) is the Spanish button: it sets idioma 0 and loads Menu, which empties the
		// scene, so every object below is built after it and sees idioma 0.
		Engine.Click (960, 700);
		Engine.Frame ();
		Assert.Equal ((0, "Menu"), (VariablesGlobales.idioma, Application.loadedLevelName));
		Menu menu = PantallaDeMenu ();
		GameObject gato = Gato ();
		GameObject panel = new GameObject ("Panel", typeof (GUITexture));
		MensajeObjeto zona = ZonaDeMensaje (gato, panel);
		Texture original = new Texture ();
		PC_en pc = Computadora (original);
		Terminar fin = ZonaFinal (gato);
		Texture imagen = fin.imagenFinal.guiTexture.texture;
		Engine.Frame ();
		Entrar (zona.gameObject, gato);
		Entrar (fin.gameObject, gato);
		// In Spanish the menu shows Spanish labels, and the message, the PC screen and the final
		// image keep the textures they started with.
		Assert.Equal (("COMENZAR", "SALIR"), (menu.textoComenzar, menu.textoSalir));
		Assert.Same (zona.textura, panel.guiTexture.texture);
		Assert.Same (original, pc.renderer.materials[1].mainTexture);
		Assert.Same (imagen, fin.imagenFinal.guiTexture.texture);
	}
}
