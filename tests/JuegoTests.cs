using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so every test is in this one class, which xunit runs one at a time,
// and each starts from a new scene.
public class JuegoTests
{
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

	static void Frames (int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame ();
	}

	static GameObject Con<T> (string name) where T : Component, new()
	{
		GameObject g = new GameObject (name);
		g.AddComponent<T> ();
		return g;
	}

	static GameObject Gato ()
	{
		return Con<Collider> ("Gato");
	}

	static void Entrar (GameObject zona, GameObject quien, string mensaje = "OnTriggerEnter")
	{
		zona.SendMessage (mensaje, quien.GetComponent<Collider> ());
	}

	static FondoIdioma PantallaDeIdioma ()
	{
		GameObject fondo = Con<GUITexture> ("FondoIdioma");
		fondo.AddComponent<HideCurso> ();
		return fondo.AddComponent<FondoIdioma> ();
	}

	static Menu PantallaDeMenu ()
	{
		return Con<GUITexture> ("Menu").AddComponent<Menu> ();
	}

	static MensajeObjeto ZonaDeMensaje (GameObject gato, GameObject panel)
	{
		MensajeObjeto zona = new GameObject ("Zona").AddComponent<MensajeObjeto> ();
		zona.textura = new Texture ();
		zona.textura_en = new Texture ();
		zona.objetoMensaje = panel;
		zona.personaje = gato.transform;
		zona.sonido1 = Con<AudioSource> ("Miau1");
		zona.sonido2 = Con<AudioSource> ("Miau2");
		zona.sonido3 = Con<AudioSource> ("Miau3");
		return zona;
	}

	static Terminar ZonaFinal (GameObject gato)
	{
		Terminar fin = new GameObject ("Fin").AddComponent<Terminar> ();
		fin.personaje = gato;
		fin.fondoNegro = Con<GUITexture> ("FondoNegro");
		fin.fondoNegro.AddComponent<FondoNegro> ();
		fin.imagenFinal = Con<GUITexture> ("ImagenFinal");
		fin.imagenFinal.guiTexture.enabled = false;
		fin.imagenFinal.guiTexture.texture = new Texture ();
		fin.imagenFinal_en = new Texture ();
		return fin;
	}

	static PC_en Computadora (Texture pantalla)
	{
		GameObject pc = Con<Renderer> ("PC");
		pc.renderer.sharedMaterials = new[] { new Material { name = "Carcasa" }, new Material { name = "VIstaScreenS", mainTexture = pantalla } };
		PC_en script = pc.AddComponent<PC_en> ();
		script.textura_en = new Texture ();
		return script;
	}

	[Fact]
	public void LaPantallaDeIdiomaLlenaLaPantallaYElBotonInglesCargaElMenu ()
	{
		FondoIdioma fondo = PantallaDeIdioma ();
		VariablesGlobales.idioma = 0;
		Frames (1);
		Assert.Equal (new Rect (0, 0, 1920, 1080), fondo.guiTexture.pixelInset);
		Assert.False (Screen.showCursor);
		Engine.Click (960, 300);
		Frames (1);
		Assert.Equal (1, VariablesGlobales.idioma);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void ElMenuSaleYComienzaElNivel ()
	{
		Menu menu = PantallaDeMenu ();
		Frames (1);
		Assert.Equal (new Rect (0, 0, 1920, 1080), menu.guiTexture.pixelInset);
		Assert.Equal (("START", "EXIT"), (menu.s1, menu.s3));
		Engine.Click (1000, 650);
		Frames (1);
		Assert.False (Application.isPlaying);
		Engine.Click (1200, 480);
		Frames (1);
		Assert.Equal ("ElNivel", Application.loadedLevelName);
	}

	[Fact]
	public void FPSMuestraElPromedioCadaIntervalo ()
	{
		GameObject texto = Con<GUIText> ("FPS");
		texto.AddComponent<FPS> ();
		Frames (31);
		Assert.Equal ("60.00", texto.guiText.text);
	}

	[Fact]
	public void FPSSinGUITextAvisaYSeDetiene ()
	{
		StringWriter salida = new StringWriter ();
		TextWriter antes = Console.Out;
		Console.SetOut (salida);
		FPS fps = new GameObject ("FPS").AddComponent<FPS> ();
		Frames (2);
		Console.SetOut (antes);
		Assert.Contains ("needs a GUIText", salida.ToString ());
		Assert.False (fps.enabled);
	}

	[Fact]
	public void ConEMaullaUnoDeLosTresSonidos ()
	{
		Maullar gato = new GameObject ("Gato").AddComponent<Maullar> ();
		GameObject[] sonidos = { gato.sonido1 = Con<AudioSource> ("1"), gato.sonido2 = Con<AudioSource> ("2"), gato.sonido3 = Con<AudioSource> ("3") };
		Frames (1);
		Engine.Press (KeyCode.E);
		Frames (2);
		Engine.Release (KeyCode.E);
		Assert.Single (sonidos, s => s.audio.isPlaying);
	}

	[Fact]
	public void ConControlIzquierdoAtacaConLaPatita ()
	{
		GameObject gato = Con<Animation> ("Gato");
		gato.AddComponent<AtacarPatita> ();
		Frames (1);
		Assert.False (gato.animation.isPlaying);
		Engine.Press (KeyCode.LeftControl);
		Frames (1);
		Engine.Release (KeyCode.LeftControl);
		Assert.True (gato.animation.isPlaying);
	}

	[Fact]
	public void UnGolpeDeCostadoEmpujaElCuerpo ()
	{
		GameObject gato = Con<PushObjects> ("Gato");
		GameObject caja = Con<Rigidbody> ("Caja");
		caja.AddComponent<Collider> ();
		gato.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = caja.GetComponent<Collider> (), moveDirection = new Vector3 (1, -0.2f, 0.5f) });
		Assert.Equal (new Vector3 (2, 0, 1), caja.rigidbody.velocity);
	}

	[Fact]
	public void NoSeEmpujaUnCuerpoCinematicoNiDesdeArriba ()
	{
		GameObject gato = Con<PushObjects> ("Gato");
		GameObject caja = Con<Rigidbody> ("Caja");
		Collider collider = caja.AddComponent<Collider> ();
		caja.rigidbody.isKinematic = true;
		gato.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = collider, moveDirection = new Vector3 (1, 0, 0) });
		caja.rigidbody.isKinematic = false;
		gato.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = collider, moveDirection = new Vector3 (1, -0.5f, 0) });
		Assert.Equal (new Vector3 (0, 0, 0), caja.rigidbody.velocity);
	}

	[Fact]
	public void ElMensajeAparecePorIdiomaYSeDesvanece ()
	{
		GameObject gato = Gato ();
		GameObject panel = Con<GUITexture> ("Panel");
		panel.AddComponent<MensajePantalla> ();
		MensajeObjeto zona = ZonaDeMensaje (gato, panel);
		Frames (10);
		float alfa = panel.guiTexture.color.a;
		Entrar (zona.gameObject, gato);
		Frames (5);
		Assert.Same (zona.textura_en, panel.guiTexture.texture);
		Assert.Single (new[] { zona.sonido1, zona.sonido2, zona.sonido3 }, s => s.audio.isPlaying);
		Assert.True (panel.guiTexture.color.a > alfa);
		alfa = panel.guiTexture.color.a;
		Entrar (zona.gameObject, gato, "OnTriggerExit");
		Frames (5);
		Assert.True (panel.guiTexture.color.a < alfa);
	}

	[Fact]
	public void OtroColliderNoMuestraMensajeNiTermina ()
	{
		GameObject gato = Gato ();
		GameObject caja = Con<Collider> ("Caja");
		GameObject panel = Con<GUITexture> ("Panel");
		MensajeObjeto zona = ZonaDeMensaje (gato, panel);
		Terminar fin = ZonaFinal (gato);
		Texture imagen = fin.imagenFinal.guiTexture.texture;
		Entrar (zona.gameObject, caja);
		Entrar (fin.gameObject, caja);
		Assert.Null (panel.guiTexture.texture);
		Assert.False (VariablesGlobales.mostrarLosMensaje);
		Assert.DoesNotContain (new[] { zona.sonido1, zona.sonido2, zona.sonido3 }, s => s.audio.isPlaying);
		Assert.False (fin.fondoNegro.GetComponent<FondoNegro> ().mostrar);
		Assert.Same (imagen, fin.imagenFinal.guiTexture.texture);
		VariablesGlobales.mostrarLosMensaje = true;
		Entrar (zona.gameObject, caja, "OnTriggerExit");
		Assert.True (VariablesGlobales.mostrarLosMensaje);
	}

	[Fact]
	public void LaPuertaCaeSoloDespuesDeLaLluvia ()
	{
		GameObject gato = Gato ();
		AbrirPuertitaPosta puerta = new GameObject ("ZonaPuerta").AddComponent<AbrirPuertitaPosta> ();
		puerta.puertitaParada = Con<Rigidbody> ("Puertita");
		puerta.puertitaParada.rigidbody.isKinematic = true;
		puerta.sonido = Con<AudioSource> ("Golpe");
		SonidoLLuvia lluvia = new GameObject ("ZonaLluvia").AddComponent<SonidoLLuvia> ();
		lluvia.lluvia = Con<AudioSource> ("Lluvia");
		lluvia.rayos = Con<AudioSource> ("Rayos");
		Entrar (puerta.gameObject, gato);
		Assert.True (puerta.puertitaParada.rigidbody.isKinematic);
		Assert.False (puerta.sonido.audio.isPlaying);
		Entrar (lluvia.gameObject, gato);
		Assert.True (lluvia.lluvia.audio.isPlaying && lluvia.rayos.audio.isPlaying);
		Entrar (puerta.gameObject, gato);
		Assert.False (puerta.puertitaParada.rigidbody.isKinematic);
		Assert.Equal (new Vector3 (2, 0, 0), puerta.puertitaParada.rigidbody.velocity);
		Assert.True (puerta.sonido.audio.isPlaying);
	}

	[Fact]
	public void LaTeleSeEnciendeAlEntrar ()
	{
		EncenderTV zona = new GameObject ("ZonaTV").AddComponent<EncenderTV> ();
		zona.tele = Con<Renderer> ("Tele");
		zona.tele.renderer.sharedMaterials = new[] { new Material { name = "Pantalla" } };
		zona.sonidoTV = Con<AudioSource> ("SonidoTV");
		zona.movText = new MovieTexture ();
		Entrar (zona.gameObject, Gato ());
		Assert.Same (zona.movText, zona.tele.renderer.material.mainTexture);
		Assert.True (zona.movText.isPlaying && zona.movText.loop);
		Assert.True (zona.sonidoTV.audio.isPlaying);
	}

	[Fact]
	public void LaParedDeVideoSeReproduceAlComenzar ()
	{
		GameObject pared = Con<Renderer> ("Pared");
		pared.renderer.sharedMaterials = new[] { new Material { name = "Video" } };
		TexturaVideo video = pared.AddComponent<TexturaVideo> ();
		video.movText = new MovieTexture ();
		Frames (1);
		Assert.Same (video.movText, pared.renderer.material.mainTexture);
		Assert.True (video.movText.isPlaying && video.movText.loop);
	}

	[Fact]
	public void LaLuzParpadeaYVuelveALos02Segundos ()
	{
		GameObject lampara = Con<Light> ("Lampara");
		lampara.light.intensity = 0.8f;
		lampara.AddComponent<ParpadearLuces> ();
		int frames = 0;
		while (lampara.light.intensity != 0 && frames++ < 5000)
			Frames (1);
		Assert.Equal (0, lampara.light.intensity);
		for (frames = 0; lampara.light.intensity == 0 && frames < 100; frames++)
			Frames (1);
		Assert.InRange (frames, 12, 13);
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
		Texture original = new Texture ();
		PC_en pc = Computadora (original);
		Frames (1);
		Material[] materiales = pc.renderer.materials;
		Assert.Same (pc.textura_en, materiales[1].mainTexture);
		Assert.Null (materiales[0].mainTexture);
		Assert.Same (original, pc.renderer.sharedMaterials[1].mainTexture);
	}

	[Fact]
	public void ElFinalSeMuestraCincoSegundosDespuesYEscapeSale ()
	{
		GameObject gato = Gato ();
		Terminar fin = ZonaFinal (gato);
		Frames (1);
		Engine.Press (KeyCode.Escape);
		Frames (1);
		Engine.Release (KeyCode.Escape);
		Assert.True (Application.isPlaying);
		Entrar (fin.gameObject, gato);
		Frames (290);
		Assert.True (fin.fondoNegro.guiTexture.color.a > 0.5f);
		Assert.False (fin.imagenFinal.guiTexture.enabled);
		Frames (20);
		Assert.True (fin.imagenFinal.guiTexture.enabled);
		Assert.Same (fin.imagenFinal_en, fin.imagenFinal.guiTexture.texture);
		Engine.Press (KeyCode.Escape);
		Frames (1);
		Engine.Release (KeyCode.Escape);
		Assert.False (Application.isPlaying);
	}

	[Fact]
	public void EnEspanolTodoQuedaEnEspanol ()
	{
		PantallaDeIdioma ();
		Engine.Click (960, 700);
		Frames (1);
		Assert.Equal ((0, "Menu"), (VariablesGlobales.idioma, Application.loadedLevelName));
		Menu menu = PantallaDeMenu ();
		GameObject gato = Gato ();
		GameObject panel = Con<GUITexture> ("Panel");
		MensajeObjeto zona = ZonaDeMensaje (gato, panel);
		Texture original = new Texture ();
		PC_en pc = Computadora (original);
		Terminar fin = ZonaFinal (gato);
		Texture imagen = fin.imagenFinal.guiTexture.texture;
		Frames (1);
		Entrar (zona.gameObject, gato);
		Entrar (fin.gameObject, gato);
		Assert.Equal (("COMENZAR", "SALIR"), (menu.s1, menu.s3));
		Assert.Same (zona.textura, panel.guiTexture.texture);
		Assert.Same (original, pc.renderer.materials[1].mainTexture);
		Assert.Same (imagen, fin.imagenFinal.guiTexture.texture);
	}
}
