/*
 * Keeps player settings and progress across scenes: one instance survives scene loads and any
 * later copy is destroyed. Nearly every getter and setter reads or writes a PlayerPrefs key
 * prefixed with robotogo-, so values persist between runs, while yaIniciado lives only in memory.
 * Start writes defaults for the id, records view, weapon, sound, level, robot and name when the
 * stored value is missing, which PlayerPrefs reports as 0 or an empty string.
 */
using UnityEngine;
using System.Security.Cryptography;

public class datos : MonoBehaviour {
    
    /// <summary>
    /// Static reference to the surviving instance, set by the first datos to wake.
    /// </summary>
    static datos data;
    int distancia;
    int monedas;
    int musica;
    int sonidos;
    int vibrar;
    int enviados;
    string arma;
    string nombre;
    string nivel;
    /// <summary>
    /// Session-only counter, not saved; it starts at 0 on each launch and animationMenus compares
    /// it with 3.
    /// </summary>
    int yaIniciado=0;
    int vistaRecords;
    int ultimaPuntuacion;
    public bool mostradoTapToChange;
    

    void Awake()
    {
        

        // A second datos, e.g. from loading the menu scene again, finds data already set and
        // destroys its own GameObject.
        if (data == null)
        {
            data = this;
            DontDestroyOnLoad(gameObject);
        }else if (data != this)
        {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start () {
        string id="";
        id = getId();
        int s= PlayerPrefs.GetInt("robotogo-sonidos");
        string a= PlayerPrefs.GetString("robotogo-arma");
        int vista = getVistaRecords();
        string robot = getRobot();
        string name = getNombre();
        nivel= PlayerPrefs.GetString("robotogo-nivel");

        if (id == "")
        {
            setId();
        }
        if (vista == 0)
        {
            setVistaRecords(1);
        }
        if (a=="" || a==null)
        {
            setArma("arma0");
        }
        // A stored sound value of 0 counts as unset here and is replaced by 1.
        if (s==0)
        {
            setSonidos(1);
        }
        if (nivel == null || nivel =="")
        {
            setNivel("scene01");
        }
        if (robot == null || robot=="")
        {
            setRobot("robot1");
        }
        if (name == "" || name == null)
        {
            setNombre("Roboto");
        }
    }

    public int getEnviados()
    {
        int cantidad = PlayerPrefs.GetInt("robotogo-enviados");
        return cantidad;
    }

    public void setEnviados(int enviados)
    {
        PlayerPrefs.SetInt("robotogo-enviados", enviados);
    }

    public int getNombreEnviado()
    {
        int subido = PlayerPrefs.GetInt("robotogo-nombreSubido");
        return subido;
    }

    public void setNombreEnviado(int subido)
    {
        PlayerPrefs.SetInt("robotogo-nombreSubido", subido);
    }
    public int getVistaRecords()
    {
        int cantidad = PlayerPrefs.GetInt("robotogo-vistaRecords");
        return cantidad;
    }

    public void setVistaRecords(int vista)
    {
        PlayerPrefs.SetInt("robotogo-vistaRecords", vista);
    }

    public int getYaIniciado()
    {
        return yaIniciado;
    }

    public void setYaIniciado(int estado)
    {
        // Adds rather than assigns: two calls of setYaIniciado(1) from 0 give 2.
        yaIniciado = yaIniciado+estado;
    }

    //Setter&Getter del nivel
    public string getNivel()
    {
        string cantidad = PlayerPrefs.GetString("robotogo-nivel");
        return cantidad;
    }

    public void setNivel(string nivel)
    {
        PlayerPrefs.SetString("robotogo-nivel", nivel);
    }

    //Setter&Getter del nombre del personaje

    public string getNombre()
    {
        string cantidad = PlayerPrefs.GetString("robotogo-nombre");
        return cantidad;
    }

    public void setNombre(string nombre)
    {
        PlayerPrefs.SetString("robotogo-nombre", nombre);
    }

    //Setter&Getter del id

    public string getId()
    {
        string cantidad = PlayerPrefs.GetString("robotogo-id");
        return cantidad;
    }

    public void setId()
    {
        string contraseña="";
        RandomNumberGenerator rng = RandomNumberGenerator.Create();
        byte[] aleatorio = new byte[1];
        // Builds a 32-character id of decimal digits from a cryptographic RNG, one byte per try.
        while (contraseña.Length < 32)
        {
            rng.GetBytes(aleatorio);
            // Bytes 250-255 are rejected so byte % 10 is uniform: 0-249 holds exactly 25 of each
            // digit, e.g. 247 gives 7.
            if (aleatorio[0] < 250)
            {
                int carcater = aleatorio[0] % 10;
                contraseña += carcater;
            }
        }
        
        PlayerPrefs.SetString("robotogo-id", contraseña);
    }

    //Setter&Getter de la última puntuación
    public int getUltima()
    {
        int cantidad = PlayerPrefs.GetInt("robotogo-ultima");
        return cantidad;
    }

    public void setUltima(int dis)
    {

        PlayerPrefs.SetInt("robotogo-ultima", dis);
    }

    //Setter&Getter de la distancia
    public int getPuntuacion()
    {
        int cantidad = PlayerPrefs.GetInt("robotogo-distancia");
        return cantidad;
    }

    public void setPuntuacion(int dis)
    {
        // Stores only a new best: with 120 saved, setPuntuacion(90) changes nothing and
        // setPuntuacion(150) saves 150.
        int distanciaActual = PlayerPrefs.GetInt("robotogo-distancia");
        if (distanciaActual < dis)
        {
            PlayerPrefs.SetInt("robotogo-distancia", dis);
        }
    }

    //Setter&Getter de monedas
    public int getMonedas()
    {
        int cantidad = PlayerPrefs.GetInt("robotogo-monedas");
        return cantidad;
    }

    public void setMonedas(int cantidad)
    {
        // Adds the argument to the stored total, so a negative amount lowers it: 40 stored plus
        // -15 saves 25.
        int actual = PlayerPrefs.GetInt("robotogo-monedas");
        PlayerPrefs.SetInt("robotogo-monedas", actual + cantidad);
    }

    //Setter&Getter del robot
    public void setRobot(string robot)
    {
        PlayerPrefs.SetString("robotogo-robot", robot);
    }

    public string getRobot()
    {
        string rob = PlayerPrefs.GetString("robotogo-robot");
        // Falls back to robot1 when the key is missing, so callers never get an empty name.
        if (rob == "") rob = "robot1";
        return rob;
    }

    //Setter&Getter de música

    public void setMusica(bool music)
    {
        if (!music)
        {
            PlayerPrefs.SetInt("robotogo-musica", 0);
        }
        else
        {
            PlayerPrefs.SetInt("robotogo-musica", 1);
        }
    }
    public bool getMusica()
    {
        // Stored as 0 or 1; any nonzero value reads as true, and a missing key reads as 0, which
        // gives false.
        int music = PlayerPrefs.GetInt("robotogo-musica");
        if (music == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    //Setter&Getter de sonido

    public void setSonidos(int sound)
    {
        
        PlayerPrefs.SetInt("robotogo-sonidos", sound);
    }

    public int getSonidos()
    {
        int sound = PlayerPrefs.GetInt("robotogo-sonidos");
        return sound;
    }

    //Setter&Getter de vibrar

    public void setVibrar(bool vibra)
    {
        if (!vibra)
        {
            PlayerPrefs.SetInt("robotogo-vibrar", 0);
        }
        else
        {
            PlayerPrefs.SetInt("robotogo-vibrar", 1);
        }
    }

    public bool getVibrar()
    {
        int vibrate = PlayerPrefs.GetInt("robotogo-vibrar");
        if (vibrate == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    //Setter&Getter de arma

    public void setArma(string arma)
    {
        PlayerPrefs.SetString("robotogo-arma", arma);
    }

    public string getArma()
    {
        string a = PlayerPrefs.GetString("robotogo-arma");
        return a;
    }

    //Getter estado de arma

    public int estadoArma(string arma)
    {
        // Uses the weapon name itself as the key, without the robotogo- prefix; an unknown name
        // yields 0.
        int estadoArma = PlayerPrefs.GetInt(arma);
        return estadoArma;
    }

    //Getter estado de elemento


    public int estadoElemento(string elemento)
    {
        int estadoElem = PlayerPrefs.GetInt(elemento);
        return estadoElem;
    }

    //Setter&Getter de Elemento

    public void setElemento(string elemento, int valor)
    {
        // Writes the same raw key space that estadoElemento and estadoArma read.
        PlayerPrefs.SetInt(elemento, valor);
    }
}
