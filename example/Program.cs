// Plays the engine's part, as the scenes and the player would: builds each scene that
// Application.LoadLevel names, runs frames of 1/60 s on a 1920x1080 screen, plays the game through
// and prints after each step what changed, read from the objects themselves. Art is blank.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Gives a blank texture that carries only a name, so each printout can tell by name which
	/// piece of art a script put in place.
	/// </summary>
	static Texture Arte (string name)
	{
		return new Texture { name = name };
	}

	/// <summary>
	/// Throws when the last Application.LoadLevel named another level, so a click that missed its
	/// button stops the run instead of building the next scene into the wrong level.
	/// </summary>
	static void Cargada (string level)
	{
		if (Application.loadedLevelName != level)
			throw new Exception ("\"" + level + "\" was not loaded");
	}

	/// <summary>
	/// Press puts the key in both the held and the pressed sets, and the one frame lets scripts see
	/// it through GetKey and GetKeyDown. Frame then empties pressed, and Release drops it from
	/// held, so later frames see the key as up.
	/// </summary>
	static void Tecla (KeyCode key)
	{
		Engine.Press (key);
		Engine.Frame ();
		Engine.Release (key);
	}

	static void Mostrar (string step, string what)
	{
		Console.WriteLine (step.PadRight (26) + what);
	}

	/// <summary>
	/// Returns 0 only when the final Escape made the game quit, so a caller can tell whether the
	/// play-through reached its end.
	/// </summary>
	static int Main ()
	{
		// These are set before any frame because scripts read them from their first Start and
		// Update. At 1/60 s per frame, 60 frames make one simulated second, which the frame counts
		// below rely on.
		Screen.width = 1920;
		Screen.height = 1080;
		Time.deltaTime = 1f / 60;

		// The art fields are set before the first Frame because Start runs for new behaviours in
		// that frame.
		FondoIdioma idioma = new GameObject ("FondoIdioma", typeof (GUITexture), typeof (HideCurso)).AddComponent<FondoIdioma> ();
		idioma.en = Arte ("en");
		idioma.spa = Arte ("spa");
		Engine.Frame ();
		Rect fondo = idioma.guiTexture.pixelInset;
		Mostrar ("language screen", $"background {fondo.width}x{fondo.height}, cursor shown {Screen.showCursor}");
		// A click lasts only until the end of the next frame; the tests show this point choosing
		// English (idioma 1) and loading "Menu", while (960, 700) chooses Spanish.
		Engine.Click (960, 300);
		Engine.Frame ();
		Mostrar ("English clicked", $"idioma {VariablesGlobales.idioma}, level \"{Application.loadedLevelName}\"");

		// LoadLevel emptied the scene and the coroutines, so each level's objects are built only
		// after checking which level was named.
		Cargada ("Menu");
		new GameObject ("Menu", typeof (GUITexture)).AddComponent<Menu> ();
		Engine.Frame ();
		// The tests show this point loading "ElNivel", while (1000, 650) quits.
		Engine.Click (1200, 480);
		Engine.Frame ();
		Mostrar ("START clicked", $"level \"{Application.loadedLevelName}\"");

		Cargada ("ElNivel");
		// The cat holds the Collider that entrar passes to each zone and the Animation read after
		// Left Ctrl.
		GameObject gato = new GameObject ("Gato", typeof (Collider), typeof (Animation), typeof (AtacarPatita), typeof (PushObjects));
		Maullar maullar = gato.AddComponent<Maullar> ();
		GameObject[] maullidos = { new GameObject ("Miau1", typeof (AudioSource)), new GameObject ("Miau2", typeof (AudioSource)), new GameObject ("Miau3", typeof (AudioSource)) };
		(maullar.sonido1, maullar.sonido2, maullar.sonido3) = (maullidos[0], maullidos[1], maullidos[2]);
		GameObject fps = new GameObject ("FPS", typeof (GUIText), typeof (FPS));
		GameObject panel = new GameObject ("PanelMensaje", typeof (GUITexture), typeof (MensajePantalla));
		MensajeObjeto mensaje = new GameObject ("ZonaMensaje").AddComponent<MensajeObjeto> ();
		mensaje.textura = Arte ("mensaje");
		mensaje.textura_en = Arte ("mensaje_en");
		mensaje.objetoMensaje = panel;
		mensaje.personaje = gato.transform;
		(mensaje.sonido1, mensaje.sonido2, mensaje.sonido3) = (maullar.sonido1, maullar.sonido2, maullar.sonido3);
		SonidoLLuvia lluvia = new GameObject ("ZonaLluvia").AddComponent<SonidoLLuvia> ();
		lluvia.lluvia = new GameObject ("Lluvia", typeof (AudioSource));
		lluvia.rayos = new GameObject ("Rayos", typeof (AudioSource));
		AbrirPuertitaPosta puerta = new GameObject ("ZonaPuerta").AddComponent<AbrirPuertitaPosta> ();
		// The door zone and the rain zone hold the one door object; it starts kinematic, so it
		// stays still until the door zone lets it fall.
		puerta.puertitaParada = lluvia.puertitaParada = new GameObject ("Puertita", typeof (Rigidbody));
		puerta.puertitaParada.rigidbody.isKinematic = true;
		puerta.sonido = new GameObject ("SonidoPuerta", typeof (AudioSource));
		EncenderTV tv = new GameObject ("ZonaTV").AddComponent<EncenderTV> ();
		tv.tele = new GameObject ("Tele", typeof (Renderer));
		tv.tele.renderer.sharedMaterials = new[] { new Material { name = "PantallaTV" } };
		tv.sonidoTV = new GameObject ("SonidoTV", typeof (AudioSource));
		tv.movText = new MovieTexture { name = "pelicula" };
		GameObject pared = new GameObject ("ParedVideo", typeof (Renderer));
		pared.renderer.sharedMaterials = new[] { new Material { name = "Video" } };
		MovieTexture video = pared.AddComponent<TexturaVideo> ().movText = new MovieTexture { name = "video" };
		GameObject lampara = new GameObject ("Lampara", typeof (Light), typeof (ParpadearLuces));
		GameObject pc = new GameObject ("PC", typeof (Renderer));
		// Only the second material carries screen art, and the printout reads materials[1] to show
		// which texture the PC script left there.
		pc.renderer.sharedMaterials = new[] { new Material { name = "Carcasa" }, new Material { name = "VIstaScreenS", mainTexture = Arte ("pantalla") } };
		pc.AddComponent<PC_en> ().textura_en = Arte ("pantalla_en");
		TrasladarPersonaje traslado = new GameObject ("ZonaTraslado").AddComponent<TrasladarPersonaje> ();
		traslado.gatito = gato;
		traslado.posicion = new GameObject ("Marca");
		traslado.posicion.transform.position = new Vector3 (12, 0, 4);
		GameObject caja = new GameObject ("Caja", typeof (Rigidbody), typeof (Collider));
		Terminar fin = new GameObject ("ZonaFin").AddComponent<Terminar> ();
		fin.personaje = gato;
		fin.fondoNegro = new GameObject ("FondoNegro", typeof (GUITexture), typeof (FondoNegro));
		fin.imagenFinal = new GameObject ("ImagenFinal", typeof (GUITexture));
		fin.imagenFinal.guiTexture.enabled = false;
		fin.imagenFinal.guiTexture.texture = Arte ("final");
		fin.imagenFinal_en = Arte ("final_en");
		// Sends the message with the cat's collider to every MonoBehaviour on the zone, as a
		// trigger would. It then runs one frame so that Updates and any started coroutine move on
		// before the printout.
		Action<GameObject, string> entrar = (zona, mensajeDeZona) => { zona.SendMessage (mensajeDeZona, gato.GetComponent<Collider> ()); Engine.Frame (); };

		// One second of frames; the tests expect the FPS text to read "60.00" after 31 frames at
		// this rate.
		Engine.Frame (60);
		Mostrar ("level running", $"FPS \"{fps.guiText.text}\", video wall \"{pared.renderer.material.mainTexture.name}\" playing {video.isPlaying} looping {video.loop}, PC screen \"{pc.renderer.materials[1].mainTexture.name}\"");
		Tecla (KeyCode.E);
		Mostrar ("E", $"meows playing: {string.Join (", ", maullidos.Where (m => m.audio.isPlaying).Select (m => m.name))}");
		Tecla (KeyCode.LeftControl);
		Mostrar ("Left Ctrl", $"paw animation playing {gato.animation.isPlaying}");
		// The tests expect a side hit of (1, -0.2, 0.5) to give the box a velocity of (2, 0, 1).
		gato.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = caja.GetComponent<Collider> (), moveDirection = new Vector3 (1, 0, 0.5f) });
		Mostrar ("push on the box", $"box velocity {caja.rigidbody.velocity}");
		// The door zone is entered before and after the rain zone because the door falls only
		// after the rain has started; this first printout should show it still kinematic.
		entrar (puerta.gameObject, "OnTriggerEnter");
		Mostrar ("door zone, before rain", $"door kinematic {puerta.puertitaParada.rigidbody.isKinematic}, velocity {puerta.puertitaParada.rigidbody.velocity}");
		entrar (lluvia.gameObject, "OnTriggerEnter");
		Mostrar ("rain zone", $"rain playing {lluvia.lluvia.audio.isPlaying}, thunder playing {lluvia.rayos.audio.isPlaying}");
		entrar (puerta.gameObject, "OnTriggerEnter");
		Mostrar ("door zone, after rain", $"door kinematic {puerta.puertitaParada.rigidbody.isKinematic}, velocity {puerta.puertitaParada.rigidbody.velocity}, sound playing {puerta.sonido.audio.isPlaying}");
		// Alpha is read before entering; entrar's frame plus 59 make 60, so each message printout
		// spans one second.
		float alfa = panel.guiTexture.color.a;
		entrar (mensaje.gameObject, "OnTriggerEnter");
		Engine.Frame (59);
		Mostrar ("message zone, in", $"panel \"{panel.guiTexture.texture.name}\", alpha {alfa:F2} -> {panel.guiTexture.color.a:F2}");
		alfa = panel.guiTexture.color.a;
		entrar (mensaje.gameObject, "OnTriggerExit");
		Engine.Frame (59);
		Mostrar ("message zone, out", $"alpha {alfa:F2} -> {panel.guiTexture.color.a:F2}");
		entrar (tv.gameObject, "OnTriggerEnter");
		Mostrar ("TV zone", $"TV shows \"{tv.tele.renderer.material.mainTexture.name}\" playing {tv.movText.isPlaying} looping {tv.movText.loop}, sound playing {tv.sonidoTV.audio.isPlaying}");
		// Waits up to 600 frames for the lamp to be lit and up to 6000 (100 s) for it to go dark,
		// then counts the dark frames. Dividing by 60 gives seconds, and the tests expect 12 or 13
		// frames, about 0.2 s.
		for (int i = 0; lampara.light.intensity == 0 && i < 600; i++)
			Engine.Frame ();
		float intensidad = lampara.light.intensity;
		for (int i = 0; lampara.light.intensity != 0 && i < 6000; i++)
			Engine.Frame ();
		int apagada = 0;
		for (; lampara.light.intensity == 0 && apagada < 600; apagada++)
			Engine.Frame ();
		Mostrar ("lamp blink", $"intensity {intensidad} -> 0 -> {lampara.light.intensity} after {apagada / 60f:F2} s");
		entrar (traslado.gameObject, "OnTriggerEnter");
		Mostrar ("teleport zone", $"cat at {gato.transform.position}, marker at {traslado.posicion.transform.position}");
		// The tests expect Escape before the end zone to leave the game running.
		Tecla (KeyCode.Escape);
		Mostrar ("Escape", $"still playing {Application.isPlaying}");
		entrar (fin.gameObject, "OnTriggerEnter");
		// With entrar's frame this makes 300 frames, or 5 s; the tests expect the final image
		// hidden after 290 frames and shown after 310.
		Engine.Frame (299);
		Mostrar ("end zone, 5 s later", $"black alpha {fin.fondoNegro.guiTexture.color.a:F2}, final image shown {fin.imagenFinal.guiTexture.enabled} \"{fin.imagenFinal.guiTexture.texture.name}\"");
		Tecla (KeyCode.Escape);
		Mostrar ("Escape", Application.isPlaying ? "still playing" : "the game quit");
		return Application.isPlaying ? 1 : 0;
	}
}
